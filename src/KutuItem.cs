/*
 * One entry of the case strip. Yenile copies bgColor onto the Image on the same object.
 */
using UnityEngine;
using UnityEngine.UI;

public class KutuItem : MonoBehaviour {
    public Color bgColor;
    public Image BicakResim;
    public Text txt_isimbase;
    public Text txt_isim;




    public void Yenile()
    {
        GetComponent<Image>().color = bgColor;
    }
}
