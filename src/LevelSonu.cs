/*
 * Level end: a Player collision raises Olay.LevelTamamlandi with this object as sender, so
 * GameManager reads EkPuan. The static KaydedilenPuan holds the score already added to
 * toplam_puan.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelSonu : MonoBehaviour {

    public int EkPuan = 0;
    public static int KaydedilenPuan = 0;

    public event EventHandler LevelSonuEvent;
    private void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "Player")
        {
            if (LevelSonuEvent != null)
                LevelSonuEvent(this, EventArgs.Empty);


            Olaylar.Bildir(Olay.LevelTamamlandi, this, null);
        }
    }

}
