/*
 * Counts whole seconds with InvokeRepeating and shows them in UITextTime. StartTimer, StopTimer
 * and ResetTimer each cancel this component's pending invokes first, so only one repeating tick is
 * ever active.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class TimeManager : MonoBehaviour
{
    public Text UITextTime;

    public int Seconds = 0;

    // Use this for initialization
    void Start () {
        StartTimer();
    }

    public void ResetTimer()
    {
        // Resetting also stops the count; StartTimer must be called to resume it.
        CancelInvoke();
        Seconds = 0;
        RenderTimer();
    }

    void RenderTimer()
    {
        // Below one hour the format is mm:ss, so 125 shows "02:05". From 3600 seconds on, hours
        // are added, so 3725 shows "01:02:05".
        if (Seconds < 3600)
        {
            UITextTime.text = string.Format("{0:D2}:{1:D2}", Seconds / 60, Seconds % 60);
        } else
        {
            TimeSpan t = TimeSpan.FromSeconds(Seconds);
            UITextTime.text = string.Format("{0:D2}:{1:D2}:{2:D2}", (int)t.TotalHours, t.Minutes,t.Seconds);
        }
        
    }

    public void StartTimer()
    {
        CancelInvoke();
        InvokeRepeating("saniyearttir", 1, 1);
        RenderTimer();
    }

    public void StopTimer()
    {
        CancelInvoke();
    }

    void saniyearttir()
    {
        Seconds++;
        RenderTimer();
    }

    void Update () {
		
	}
}
