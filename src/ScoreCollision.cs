/*
 * Score boxes: a Player hit on a box other than the last one touched raises
 * Olay.CarpismaSkorKutusu. Touching the same box again scores nothing.
 */
using System;
using UnityEngine;

public class ScoreCollision : MonoBehaviour
{
    public int SkorCarpani = 1;

    public static string LastPlane;
    public static GameObject LastTrigger;

    public event EventHandler ScoreCollisionEvent;
        
    private void OnCollisionEnter(Collision col)
    {
        LastPlane = gameObject.name;

        // The first box touched after startup only sets LastTrigger and scores nothing.
        // LastTrigger changes on any collision, not just the player's.
        if (LastTrigger != null) { 
        if (LastTrigger != gameObject && col.gameObject.tag == "Player")
        {
            if (ScoreCollisionEvent != null)
                ScoreCollisionEvent(this, EventArgs.Empty);

            


             Olaylar.Bildir(Olay.CarpismaSkorKutusu, this, null);
        }
        }

        LastTrigger = gameObject;

       

    }
}
