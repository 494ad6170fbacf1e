/*
 * Captures the screen as a PNG and posts it to "me/photos" through the Facebook Graph API. When
 * the upload finishes, the callback raises Olay.FBOyuniciUploadBitti and hides the loading screen.
 * If linkidePaylas is set, it also fetches the uploaded photo's image URLs and shares a fixed
 * content link that uses the first image as its picture. Callers set loadingGoster and
 * linkidePaylas before calling ShareScreenshotFacebook, because the coroutine and the callback
 * read them later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity;
using UnityEngine.EventSystems;

public class ScreenshotManager : MonoBehaviour
{
    bool paylasiliyor = false;
    public bool loadingGoster = true;
    public bool linkidePaylas = true;

    public void ShareScreenshotFacebook()
    {
        // Delays the capture by 0.1 seconds; the coroutine is then started by name from
        // _startCoroutineShareScreenshot.
        Invoke("_startCoroutineShareScreenshot", 0.1f);
    }
    void _startCoroutineShareScreenshot()
    {
        StartCoroutine("ShareScreenshot");
    }


    void LinkPaylas(string photoUrl)
    {
        string contentURL = "https://play.google.com/store/apps/details?id=com.drarotor.bhoppro";

        string contentTitle = "bhop pro tests 2";
        string contentDescription = "bhop pro api tests 2";
        FB.ShareLink(
            new System.Uri(contentURL),
            contentTitle,
            contentDescription,
            new System.Uri(photoUrl),
            linkShareCallback);
    }

    void PhotoUrlAlindi(IGraphResult result)
    {
        print("apiGetPhotoCallback: " + result);
        var dictionary = result.ResultDictionary;
        // If the reply has no dictionary or no "images" key, the chain ends without sharing.
        // Otherwise the first image's "source" becomes the picture URL.
        if (dictionary == null || !dictionary.ContainsKey("images")) return;
        var images = dictionary["images"] as List<object>;
        Dictionary<string, object> image = images[0] as Dictionary<string, object>;
        string src = image["source"] as string;

        LinkPaylas(src);

        
    }
    void linkShareCallback(IShareResult result)
    {
        print("ImageUploadCallback: " + result);
    }

    public IEnumerator ShareScreenshot()
    {
        

        print("ShareScreenshot");
        // ReadPixels copies the frame that has just been rendered, so the capture waits until the
        // end of the frame.
        yield return new WaitForEndOfFrame();

        print("ShareScreenshot....");
        Texture2D screenTexture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
        screenTexture.ReadPixels(new Rect(0, 0, Screen.width, Screen.height), 0, 0);
        screenTexture.Apply();
        byte[] dataToSave = screenTexture.EncodeToPNG();
        // Only the PNG bytes are kept; the texture is destroyed as soon as it is encoded.
        Destroy(screenTexture);

        if (loadingGoster)
        {
            GameState.LoadingManager.Text = "Uploading screenshot, please wait.";
            GameState.LoadingManager.Goster();
        }

        WWWForm wwwForm = new WWWForm();

        wwwForm.AddBinaryData("image", dataToSave, "bhoppro.png");

        FB.API("me/photos", HttpMethod.POST, ImageUploadCallback, wwwForm);

        print("ShareScreenshot end");
    }

    void ImageUploadCallback(IGraphResult result)
    {
        // Listeners are notified, the loading screen is hidden and the showcase button saved in
        // GameState is restored before the result is checked. All of this happens even when the
        // reply carries no "id".
        Olaylar.Bildir(Olay.FBOyuniciUploadBitti, this, null);
        GameState.LoadingManager.Gizle();
        if(GameState.OyunMode == OyunMode.Showcase && GameState.btnShareShowcase)
        {
            GameState.btnShareShowcase.SetActive(true);
        }

        print("ImageUploadCallback: " + result);
        if (result.ResultDictionary == null || !result.ResultDictionary.ContainsKey("id")) return;
        object postId = result.ResultDictionary["id"];
        if (linkidePaylas)
        {
            // Requests the photo's album and images fields; the reply goes to PhotoUrlAlindi,
            // which shares the link.
            FB.API(String.Format("{0}?fields=album,images", postId), HttpMethod.GET, PhotoUrlAlindi);
        }

        print(postId);
        paylasiliyor = false;
    }

}
