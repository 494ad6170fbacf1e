/*
 * Drives one AudioSource from the first-person controller's events. Landing restarts it at the
 * original volume, a jump fades it out over 0.15 seconds, and leaving the ground stops it. Running
 * fades are stopped on landing and when sound is disabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.Characters.FirstPerson;

public class PlayerAudioControl : MonoBehaviour {
    RigidbodyFirstPersonController rbc;
    AudioSource audioSource;
    float startVolume;
    Rigidbody rb;


    // Use this for initialization
    void Start () {
        rbc = GetComponent<RigidbodyFirstPersonController>();
        rb = rbc.GetComponent<Rigidbody>();
        audioSource = GetComponent<AudioSource>();
        startVolume = audioSource.volume;

        rbc.GroundEvent += OnGroundEvent;
        rbc.JumpEvent += OnJumpEvent;
        rbc.AirEvent += OnAirEvent;
        audioSource.Stop();
    }

    private void OnAirEvent(object sender, System.EventArgs e)
    {
        audioSource.Stop();
    }

    private void OnJumpEvent(object sender, System.EventArgs e)
    {
        StartCoroutine(FadeOutRoutine(0.15f));
    }

    private void OnGroundEvent(object sender, System.EventArgs e)
    {
        print(sender);
        // Stops any fade so it cannot lower the restored volume.
        StopAllCoroutines();
        audioSource.volume = startVolume;
        audioSource.Stop();
        audioSource.Play();
    }

    public void FadeOut(float FadeTime)
    {
        StartCoroutine(FadeOutRoutine(FadeTime));
    }

    IEnumerator FadeOutRoutine(float FadeTime)
    {
        while (audioSource.volume > 0f)
        {
            // Each frame removes startVolume × deltaTime / FadeTime. At volume 1, 60 fps and 0.15
            // s that is about 0.11 per frame, so silence takes about 9 frames.
            audioSource.volume -= startVolume * Time.deltaTime / FadeTime;
            yield return null;
        }        
        audioSource.Stop();
        audioSource.volume = startVolume;
    }

    internal void EnableSound()
    {
        audioSource.volume = startVolume;
    }
    internal void DisableSound()
    {
        // Stopping fades first keeps a finishing fade from restoring startVolume.
        this.StopAllCoroutines();
        audioSource.volume = 0;
    }
}
