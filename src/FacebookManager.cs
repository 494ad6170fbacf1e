/*
 * Handles social login for the menu: the first instance becomes the persistent GameState.FB and
 * starts SDK initialisation, and later instances only refresh their own UI. After init or login
 * succeeds, ProfilResim downloads the profile picture and a "me" request fetches the name. Both
 * are cached in GameState so that later scenes can show them without asking again. The login
 * button toggles between login and logout according to FB.IsLoggedIn.
 */
using UnityEngine;
using System.Collections;
using Facebook.Unity;
using UnityEngine.UI;
using System.Collections.Generic;


public class FacebookManager : MonoBehaviour
{
    public Image avatar;
    public Sprite spr_login;
    public Sprite spr_logout;
    public Image btn_fblogin;
    public ScreenshotManager screenShotManager;
    public Sprite avatarOrjinal;
    public GUIStyle guiStyle;
    public int goY;

    public string LastResponse { get; private set; }
    public string Status { get; private set; }

    internal bool showGui;

    public Text txtIsim;
    private string defaultIsim;

    private void Awake()
    {

        showGui = true;

    }

	// Use this for initialization
	void Start ()
	{
        


        if (!GameState.FB)
        {
            DontDestroyOnLoad(transform.gameObject);
            GameState.FB = this;
            FB.Init(OnInitComplete);
        }

        screenShotManager = GetComponent<ScreenshotManager>();
        arayuzGuncelle();
        // The default name is captured before any cached name overwrites the text, so that
        // FBLogOut can restore it.
        defaultIsim = txtIsim.text;

        if (GameState.FacebookIsim!=null)
            txtIsim.text = GameState.FacebookIsim;
       
       
	}

    private void arayuzGuncelle()
    {
        if (FB.IsLoggedIn)
            btn_fblogin.sprite = spr_logout;
        else btn_fblogin.sprite = spr_login;


        if (FB.IsLoggedIn)
        {
            // When logged in, the avatar changes only if a sprite has already been cached;
            // otherwise the current image stays until ProfilResim finishes.
            if (GameState.avatarSprite!=null)
                avatar.sprite = GameState.avatarSprite;
        }
        else
        {
            avatar.sprite = avatarOrjinal;
        }
    }


    
    public void On_BtnFacebookTiklandi()
    {
        if (FB.IsLoggedIn)
            FBLogOut();
        else FBLogin();
    }

    void OnInitComplete()
    {
        print("Success Response: OnInitComplete Called\n");
        string logMessage = string.Format(
            "OnInitCompleteCalled IsLoggedIn='{0}' IsInitialized='{1}'",
            FB.IsLoggedIn,
            FB.IsInitialized);
        print(logMessage);


        if (AccessToken.CurrentAccessToken != null)
        {
            print(AccessToken.CurrentAccessToken.ToString());
        }

        if (FB.IsLoggedIn)
        {
            // A session restored during init gets the same picture download and login preference
            // as a fresh login.
            StartCoroutine("ProfilResim");
            PlayerPrefs.SetInt("fblogin", 1);
        }
        

        arayuzGuncelle();
    }


    public void FBLogin()
    {
        print("FBLogin");
        List<string> perms = new List<string>();
        perms.Add("public_profile");
        perms.Add("email");
        perms.Add("user_friends");
        FB.LogInWithReadPermissions(perms,LoginSonrasi);
       
    }


    void OnGUI()
    {
        if (!showGui)
        {
            return;
        }
        
    }

	
   public  void  FBLogOut()
    {
        print("FBLogOut");
        FB.LogOut();
        // The UI refresh is delayed by 0.2 seconds with Invoke instead of being called straight
        // away.
        Invoke("arayuzGuncelle",0.2f);

        txtIsim.text = defaultIsim;
        GameState.avatarTexture = null;
        GameState.avatarSprite = null;
        GameState.FacebookIsim = null;
    }

    public IEnumerator ProfilResim()
    {
        print("ProfilResim...");

        string url = string.Empty;
        if (FB.IsLoggedIn)
        {
            url = "https://graph.facebook.com/" + AccessToken.CurrentAccessToken.UserId
            + "/picture";
            url += "?access_token=" + AccessToken.CurrentAccessToken.TokenString;

            print("USERID: " + AccessToken.CurrentAccessToken.UserId);
            
            WWW www = new WWW(url);
            yield return www;

            // A response of 100 bytes or less is not turned into a sprite, and the name request
            // below is sent either way.
            if (www.size > 100)
            {
                print("GameState.avatarTexture atandi");


                // The sprite covers the whole downloaded texture, with its pivot at the
                // bottom-left corner.
                avatar.sprite = Sprite.Create(www.texture, new Rect(0, 0, www.texture.width, www.texture.height), new Vector2(0, 0));
                GameState.avatarSprite = avatar.sprite;
                GameState.avatarTexture = www.texture;
            }

            FB.API("me", HttpMethod.GET, fbIsimGetirCallback);

        }

        print("ProfilResim... son ?? ? ??");

    }

    protected void LoginSonrasi(IResult result)
    {
        



        print("LoginSonrasi" + (AccessToken.CurrentAccessToken != null ? AccessToken.CurrentAccessToken.UserId : string.Empty));
        if (FB.IsLoggedIn)
        {
            
            StartCoroutine("ProfilResim");
            PlayerPrefs.SetInt("fblogin", 1);

            // ProfilResim also sends a "me" request, so after login fbIsimGetirCallback runs twice
            // and writes the same name both times.
            FB.API("me", HttpMethod.GET, fbIsimGetirCallback);
        }

        

        arayuzGuncelle();

    }

    void fbIsimGetirCallback(IGraphResult result)
    {
        print("fbIsimGetirCallback");
        // Reads the "name" entry of the result and casts it to a string; the same value goes to
        // the label and the GameState cache. A failed request has no name and changes nothing.
        if (result.ResultDictionary == null || !result.ResultDictionary.ContainsKey("name")) return;
        var adi = (string) result.ResultDictionary["name"];
        txtIsim.text = adi;

        GameState.FacebookIsim = adi;
    }
}
