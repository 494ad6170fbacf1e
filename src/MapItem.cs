/*
 * A map button. Clicking casts the level number to OyunSeviye, stores it in GameState and raises
 * BtnCasualClicked with MapIdx.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapItem : MonoBehaviour {
    public int MapIdx;
    public Text Isim;
    public Image Resim;

    public void On_MapClicked(int seviye)
    {

        GameState.OyunSeviye = (OyunSeviye)seviye;

        Olaylar.Bildir(Olay.BtnCasualClicked, this, MapIdx);
    }
}
