/*
 * Runs the main menu screen: on start it checks the saved data version, restores the music and
 * effects toggles, fills the stats panel and rank display, and builds one button per casual map.
 * Every setting and statistic lives in PlayerPrefs, so the handlers here read and write those keys
 * rather than keeping their own copies. Mode buttons set GameState fields, show the loading
 * overlay and load the game scene a moment later. Casual maps reach that same path through the
 * Olaylar event bus instead of a direct button handler.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenuScript : MonoBehaviour
{

    bool b_music;
    bool b_fx;
    Image m_music;
    Image m_fx;
    AudioSource m_audioSource;

    public float ButonAktifAlpha = 0.5f;
    public float ButonPasifAlpha = 0.25f;

    GameObject m_statsPanel;

	public GameObject m_ranksPanel;

	// Preferences varialbles
    public Text txtCoin;
    Text txtScoreTime;
    Text txtAvgScore;
    Text txtGames;
    Text txtPlayTime;
    Text txtTotalScore;
    string rank;
    int rank_id;
    string rank_str;
	Text m_txtRank;
	RankResimGosterici m_imgRank;
	int version;

    //UI buttons.
    public GameObject PanelStats = null;

    //casual map yukle
    public GameObject pnlCasualMaps;
    public GameObject pnlCasualMapsContent;
    public GameObject pnlCasualMapItem;
    public HaritaBilgi haritaBilgi;

    void Awake () {
        // Clears every subscriber list so handlers from an earlier load of this scene are dropped;
        // it must run before Start, because Takip on the casual event indexes a list that only
        // Reset creates.
        Olaylar.Reset();
    }

	// Use this for initialization
	void Start () {
        Kullanici.KayitKontrol();
        version = 110;
        // Runs before any preference is read, so a wipe is never followed by displaying stale
        // values.
        versionKontrol();
        // find element from scene.
        m_music = GameObject.Find("music").GetComponent<Image>();
        m_fx = GameObject.Find("fx").GetComponent<Image>();
        m_audioSource = Camera.main.GetComponent<AudioSource>();
        m_statsPanel = GameObject.Find("PanelStats");
        m_imgRank = GameObject.Find("imgRank").GetComponent<RankResimGosterici>();
        m_txtRank = GameObject.Find("txtRank").GetComponent<Text>();

        //Load Saved variables from preferences.
        b_music = PlayerPrefs.GetString("b_music") == "False" ? false : true;
        b_fx = PlayerPrefs.GetString("b_fx") == "False" ? false : true;

		m_ranksPanel.SetActive (false); // hide rank panel

        // Apply layout.
        if (!b_music) {
            m_audioSource.Stop();
        } else {
            m_audioSource.Play();
        }

        butonlariGuncelleKaydet();

        //stats panel controls
        txtAvgScore = GameObject.Find("txtAvgScore").GetComponent<Text>();
        txtScoreTime = GameObject.Find("txtScoreTime").GetComponent<Text>();
        txtGames = GameObject.Find("txtGames").GetComponent<Text>();
        txtPlayTime = GameObject.Find("txtPlayTime").GetComponent<Text>();
        txtTotalScore = GameObject.Find("txtTotalScore").GetComponent<Text>();
        StatYukle();

        //set rank now
        rank = GameManagerHelpers.RankBelirle();
        rank_id = GameManagerHelpers.RankIndexBul(rank);

        m_statsPanel.SetActive(false);

		m_txtRank.text = rank;
		m_imgRank.RankResmiDegistir (rank_id);

        // ui layout
        PanelStats.transform.localPosition = Vector3.zero;

        coinGuncelle();

        // Refreshes the coin text every second, so coins changed elsewhere, or wiped by reset,
        // show up without reopening the menu.
        InvokeRepeating("coinGuncelle", 1f, 1f);
        //casual map panel duzenle
        panelCasualMapsDuzenle();
    }

    private void panelCasualMapsDuzenle()
    {
        Olaylar.Takip(Olay.BtnCasualClicked, OnBtnCasualClicked);

        pnlCasualMaps.transform.localPosition = Vector3.zero;
        // Any child already under the content object is hidden, leaving only the items created
        // below visible.
        foreach (Transform item in pnlCasualMapsContent.transform)
        {
            item.gameObject.SetActive(false);
        }
        for (int i = 0; i < haritaBilgi.Isımler.Length; i++)
        {
            // Maps without a picture are skipped, but MapIdx keeps the array index i, so picking
            // map 3 still reports 3 even if map 1 was skipped; Resimler must be at least as long
            // as Isımler.
            if (haritaBilgi.Resimler[i] != null)
            {
                GameObject go = Instantiate(pnlCasualMapItem);
                MapItem mi = go.GetComponent<MapItem>();
                mi.Isim.text = haritaBilgi.Isımler[i];
                mi.Resim.sprite = haritaBilgi.Resimler[i];
                mi.MapIdx = i;
                // Passing false keeps the item's own local layout instead of preserving its world
                // position.
                go.transform.SetParent(pnlCasualMapsContent.transform, false);
            }
        }
        pnlCasualMaps.SetActive(false);
    }

    public void OnCasualClicked()
    {
        pnlCasualMaps.SetActive(true);
    }
    public void OnCasualCloseClicked()
    {
        pnlCasualMaps.SetActive(false);
    }

    void coinGuncelle() {
        int coin = PlayerPrefs.GetInt("coin");
        txtCoin.text = coin.ToString();
    
    }

    void versionKontrol() {
        int ver = PlayerPrefs.GetInt("version");
        // GetInt yields 0 when the key is missing, so a first install also lands here and its
        // empty prefs are cleared and stamped with 110; any stored version from 100 up keeps all
        // data.
        if (ver < 100) {
            Debug.Log ("version kurtarmadi, veriler silinyor");
            PlayerPrefs.DeleteAll ();
            PlayerPrefs.SetInt("version", version);
        } else {
            Debug.Log ("version tutuyor silmeden devam");
        }
    }

    void StatYukle() {
        float toplam_puan = PlayerPrefs.GetInt("toplam_puan");
        float toplam_oyun = PlayerPrefs.GetInt("toplam_oyun");
        int toplam_sure = PlayerPrefs.GetInt("toplam_sure");

        // Dividing by at least 1 keeps zero games from producing NaN; e.g. 450 points over 3 games
        // gives 150.00, and 0 games gives 0.00.
        float avg_skor = toplam_puan / System.Math.Max(toplam_oyun, 1);
        // Points per second of play: 450 points over 90 seconds shows 5.00.
        float avg_sure = toplam_puan / System.Math.Max(toplam_sure, 1);
  
        // asiggn vars on ui.
        txtTotalScore.text = toplam_puan.ToString();
        txtGames.text = toplam_oyun.ToString();
        txtPlayTime.text = GameManagerHelpers.FormatSeconds(toplam_sure);
        txtAvgScore.text = avg_skor.ToString("0.00");
        txtScoreTime.text = avg_sure.ToString("0.00");
    }

    void butonlariGuncelleKaydet() {
        Color alpha = new Color(1f, 1f, 1f, ButonAktifAlpha);
        Color alphaB = new Color(1f, 1f, 1f, ButonPasifAlpha);

        if (b_music)
        {
            m_music.color = alpha;
        }
        else
        {
            m_music.color = alphaB;
        }

        if (b_fx)
        {
            m_fx.color = alpha;
        }
        else
        {
            m_fx.color = alphaB;
        }

        PlayerPrefs.SetString("b_music", b_music.ToString());
        PlayerPrefs.SetString("b_fx", b_fx.ToString());
    }
    public void OnSurfModeClicked() {
        GameState.OyunMode = OyunMode.Surf;
        GameState.LoadingManager.Text = "Surf mode is loading, please wait.";
        GameState.LoadingManager.Goster();
        // The scene change waits 0.1 s, by which time the loading overlay has already been shown.
        Invoke("loadGame", 0.1f);
    }
    
    public void OnShareClicked() {
        Debug.Log("shared");
    }
    
    public void OnShowcaseClicked()
    {
        GameState.OyunMode = OyunMode.Showcase;
        GameState.LoadingManager.Text = "Game is loading, please wait.";
        GameState.LoadingManager.Goster();
        Invoke("loadGame", 0.1f);
    }
    public void OnCompetitiveClicked()
    {
        GameState.OyunMode = OyunMode.Competitive;
        GameState.LoadingManager.Text = "Game is loading, please wait.";
        GameState.LoadingManager.Goster();
        Invoke("loadGame", 0.1f);
    }
    void OnBtnCasualClicked(object gonderen, object veri)
    {
        // The event data must be a boxed int; anything else throws InvalidCastException here.
        int mapIdx = (int)veri;
        print("OnBtnCasualClicked: " + mapIdx);
        GameState.OyunMode = OyunMode.Casual;
        GameState.mapIdx = mapIdx;
        GameState.LoadingManager.Text = "Casual is loading, please wait.";
        GameState.LoadingManager.Goster();
        Invoke("loadGame", 0.1f);
    }
    void loadGame() {
		SceneManager.LoadScene ("game");
    }
   
    public void LoadScene(string scene) {
        SceneManager.LoadScene(scene);
    }
    
    public void OnExitClicked() {
        Application.Quit();
        Debug.Log("app quit");
    }

    public void OnFxClicked() {
        b_fx = !b_fx;
        butonlariGuncelleKaydet();
    }

    public void OnMusicClicked() {
        b_music = !b_music;
        butonlariGuncelleKaydet();

        // Apply layout.
        if (!b_music)
        {
            m_audioSource.Stop();
        }
        else
        {
            m_audioSource.Play();
        }

    }

    // panels and reset
    public void OnStatsClicked() {
        // Stats are reloaded before toggling so opening the panel shows current values.
        StatYukle();
    
        if (m_statsPanel.activeSelf)
        {
            m_statsPanel.SetActive(false);
        }
        else {
            m_statsPanel.SetActive(true);
        }
    }

    public void OnRanksClicked() {

        Debug.Log("close cliked.");

        if (m_ranksPanel.activeSelf) {
            m_ranksPanel.SetActive (false);
		} else {
            m_ranksPanel.SetActive (true);
		}
    }

    public void OnStatsClose() {
        m_statsPanel.SetActive(false);
    }

    public void OnResetClicked() {
        // Also erases the version and toggle keys, so the next Start sees version 0, wipes again
        // and turns music and effects back on.
        PlayerPrefs.DeleteAll();
   
        // Only the stats text is refreshed now; the coin text catches up on the next one-second
        // tick.
        StatYukle();
    }
}
