/*
 * Keeps one Google Mobile Ads interstitial loaded and shows it only after a cooldown. A coroutine
 * decrements the shared GameState.reklam_sayac once a second and sets GameState.reklam_beklendi
 * when it reaches zero. ReklamiGoster then waits for the ad to load, shows it, and resets the
 * counter to reklam_bekle_sn. Closing an ad calls YeniReklamAl again, which destroys the old
 * object and loads a new one.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class ReklamInterstitial : MonoBehaviour
{
    public bool test_button = false;
    
    public string reklam_id = "ca-app-pub-0000000000000000/0000000000";
    public float reklam_bekle_sn = 60;

    InterstitialAd reklamObjesi;

    void Start()
    {
        // Null sender and args fit the OnAdClosed handler signature, so the same method serves
        // both the first load and every reload.
        YeniReklamAl(null, null);
        StartCoroutine("reklam_sayac");
    }

    public void YeniReklamAl(object sender, EventArgs args)
    {
        if (reklamObjesi != null)
        {
            reklamObjesi.Destroy();
        }
        reklamObjesi = new InterstitialAd(reklam_id);        
        reklamObjesi.OnAdClosed += YeniReklamAl;
        AdRequest request = new AdRequest.Builder().Build();
        reklamObjesi.LoadAd(request);        
    }

    public void ReklamiGoster()
    {
        if (GameState.reklam_beklendi)
        {
            StartCoroutine(ReklamiGosterRoutine());            
        }
    }    

    IEnumerator ReklamiGosterRoutine()
    {
        Debug.Log("!!! ReklamiGosterRoutine");        
        while (!reklamObjesi.IsLoaded()) { yield return null; }
        // The cast truncates the float, so 60.7 becomes 60 one-second ticks before reklam_beklendi
        // is set again.
        GameState.reklam_sayac = (int)reklam_bekle_sn;
        reklamObjesi.Show();
        GameState.reklam_beklendi = false;        
    }

    IEnumerator reklam_sayac()
    {
        Debug.Log("reklam_sayac baslatildi");
        while(true)
        {
            GameState.reklam_sayac--;
            if(GameState.reklam_sayac <= 0)
            {                
                GameState.reklam_beklendi = true;
            }
            yield return new WaitForSeconds(1f);            
        }
    }

    void reklam_beklendi_aktiflestir()
    {
        GameState.reklam_beklendi = true;
    }

    void OnGUI()
    {
        if (test_button)
        {
            if (GUI.Button(new Rect(Screen.width / 2 - 150, Screen.height / 2 - 150, 300, 300), "Reklamı Göster"))
            {
                // The test button skips the reklam_beklendi check that ReklamiGoster applies.
                StartCoroutine(ReklamiGosterRoutine());        
            }

         }
    }  
}
