/*
 * Drives the share buttons and panels. ShareScreenshot saves the screen as a timestamped PNG in
 * persistentDataPath and, outside the editor, hands it to an Android ACTION_SEND intent.
 * On_ButtonOyuniciPaylas instead calls ShareScreenshotFacebook on GameState.FB.screenShotManager.
 * It then listens for Olay.FBOyuniciUploadBitti to replace the uploading panel with a done panel.
 * Start hides the panels, and outside Showcase mode it also hides the showcase button and moves
 * the in-game share panel to positive x.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public class ShareImageCanvas : MonoBehaviour
{
    private bool isProcessing;
    public Image buttonShare;
    public string mensaje;

    public GameObject btnShareShowcase;
    public GameObject btnOyunIciPaylasFacebook;
    public GameObject OyuniciPaylas;
    public GameObject pnlOyuniciPaylasUploading;
    public GameObject pnlOyuniciPaylasDone;

    public bool debugMode = true;

    
    public void ButtonShare()
    {
        // The button image is disabled even while a capture is already running; ShareScreenshot
        // turns it back on when it finishes.
        buttonShare.enabled = false;
        if (!isProcessing)
        {
            StartCoroutine(ShareScreenshot());
        }
    }


    void Start()
    {   
        // Subscribes to the event that ScreenshotManager.ImageUploadCallback raises, which starts
        // the done-panel sequence.
        Olaylar.Takip(Olay.FBOyuniciUploadBitti, OyuniciUploadTamamlandi);

        if(GameState.OyunMode != OyunMode.Showcase && btnShareShowcase)
        {
            btnShareShowcase.SetActive(false);
        }

        if(OyuniciPaylas != null)
        {
            OyuniciPaylas.SetActive(false);
        }

        if(pnlOyuniciPaylasUploading != null)
        {
            pnlOyuniciPaylasUploading.SetActive(false);
            // Only the uploading panel is null-checked, so pnlOyuniciPaylasDone must be assigned
            // together with it.
            pnlOyuniciPaylasDone.SetActive(false);
        }


        if (GameState.OyunMode != OyunMode.Showcase && OyuniciPaylas != null)
        {
            RectTransform rt = OyuniciPaylas.GetComponent<RectTransform>();
            // The sign is flipped only when x is negative: x = -200 becomes 200, while x = 200
            // stays as it is.
            if(rt.localPosition.x < 0)
            {                
                Vector3 p = rt.localPosition;
                p.x *= -1;
                rt.localPosition = p;
            }
        }
    }


    void OyuniciUploadTamamlandi(object gonderen, object veri)
    {
        print("OyuniciUploadTamamlandi");
        StartCoroutine("OyuniciPaylasTamamlandi");
    }

    /// <summary>
    /// OYUN ICI PAYLAS DEMO
    /// </summary>
    /// <returns></returns>
    IEnumerator OyuniciPaylasTamamlandi()
    {
        print("OyuniciPaylasTamamlandi");
        // The done panel is shown for 3 seconds. After another 15 seconds the in-game share button
        // comes back, 18 seconds after the upload event in total.
        pnlOyuniciPaylasUploading.SetActive(false);
        pnlOyuniciPaylasDone.SetActive(true);

        yield return new WaitForSeconds(3f);
        pnlOyuniciPaylasDone.SetActive(false);

        yield return new WaitForSeconds(15f);
        btnOyunIciPaylasFacebook.SetActive(true);
    }

    /// <summary>
    /// showcase butonu share basma
    /// </summary>
    public void On_ButtonShareShowcase()
    {
        //paylas butonu uzerinden tekrar paylasilmasin
        GameState.btnShareShowcase = btnShareShowcase;
        // The button is stored in GameState first so that ScreenshotManager.ImageUploadCallback
        // can turn it back on in Showcase mode. Both buttons stay hidden until ShareScreenshot
        // finishes.
        btnShareShowcase.SetActive(false);
        btnOyunIciPaylasFacebook.SetActive(false);

        //screenshot ve incele butonu
        StartCoroutine(ShareScreenshot());
    }


    /// <summary>
    /// Sonuc screeninde yeni coin var ve links aracilliki ile paylas: 
    /// </summary>
    public void On_ButtonOyuniciPaylas()
    {
        btnOyunIciPaylasFacebook.SetActive(false);
        // The uploading panel is hidden now and shown 0.3 seconds later by pnlUploadingGoster.
        pnlOyuniciPaylasUploading.SetActive(false);

        Invoke("pnlUploadingGoster", 0.3f);
        // These flags make the upload skip the loading overlay and the link share. The done panel
        // is driven by the upload event instead.
        GameState.FB.screenShotManager.linkidePaylas = false;
        GameState.FB.screenShotManager.loadingGoster = false;
        GameState.FB.screenShotManager.ShareScreenshotFacebook();
    }

    void pnlUploadingGoster()
    {
        pnlOyuniciPaylasUploading.SetActive(true);
    }

    public IEnumerator ShareScreenshot()
    {
        isProcessing = true;
        yield return new WaitForEndOfFrame();

        Texture2D screenTexture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
        screenTexture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        screenTexture.Apply();

        byte[] dataToSave = screenTexture.EncodeToPNG();
        Destroy(screenTexture);

        // The name has one-second resolution in the form yyyy-MM-dd-HHmmss.png, so a capture at
        // 14:05:09 ends in "-140509.png".
        string destination = Path.Combine(Application.persistentDataPath, System.DateTime.Now.ToString("yyyy-MM-dd-HHmmss") + ".png");
        File.WriteAllBytes(destination, dataToSave);

        // Only the editor skips this block; every other platform runs the Android Java calls.
        if (!Application.isEditor)
        {
            AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
            AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
            intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
            AndroidJavaClass uriClass = new AndroidJavaClass("android.net.Uri");
            AndroidJavaObject uriObject = uriClass.CallStatic<AndroidJavaObject>("parse", "file://" + destination);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_STREAM"), uriObject);
            intentObject.Call<AndroidJavaObject>("setType", "text/plain");
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), string.Empty + mensaje);
            intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "SUBJECT");
            // This second setType replaces the earlier "text/plain", so the intent goes out typed
            // as a PNG with the text and subject extras attached.
            intentObject.Call<AndroidJavaObject>("setType", "image/png");
            AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
            currentActivity.Call("startActivity", intentObject);
        }

        // The flag is reset as soon as the share activity is started, not when the user finishes
        // sharing.
        isProcessing = false;
        buttonShare.enabled = true;

        //gameover canvas tekrar acilsin
        if (GameState.OyunMode == OyunMode.Showcase)
        {
            // In Showcase mode, both buttons hidden by On_ButtonShareShowcase are shown again.
            btnShareShowcase.SetActive(true);
            btnOyunIciPaylasFacebook.SetActive(true);
        }
    }
}
