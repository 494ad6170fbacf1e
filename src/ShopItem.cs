/*
 * One shop entry. On start it fills its image, price and name texts from ItemBilgi at bicakIdx,
 * and greys its buy button when the price exceeds PlayerCoin. Clicking buy asks
 * ShopManager.SatinAlDene and destroys the entry when that call returns true.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopItem : MonoBehaviour
{
    public Color bgColor;
    public Image BicakResim;
    public ItemBilgi ItemBilgi;
    public int bicakIdx;

    public Text txt_fiyat;
    public Text txt_isimbase;
    public Text txt_isim;
    public Image btn_satinal_bg;
    public ShopManager shopManager;

    public int PlayerCoin;
    Color btnColor;    

    // Use this for initialization
    void Start()
    {
        // Remembers the prefab's button colour so that ButonRenkAyarla can restore it once the
        // item becomes affordable.
        btnColor = btn_satinal_bg.color;
        GetComponent<Image>().color = bgColor;
        BicakResim.sprite = ItemBilgi.Resimler[bicakIdx];
        txt_fiyat.text = ItemBilgi.Fiyatlar[bicakIdx].ToString();
        txt_isimbase.text = ItemBilgi.IsimlerBase[bicakIdx];
        txt_isim.text = ItemBilgi.Isimler[bicakIdx];
        ButonRenkAyarla();
    }

    public void ButonRenkAyarla()
    {
        int fiyat = ItemBilgi.Fiyatlar[bicakIdx];
        // Equal values count as affordable: 100 coins for a price of 100 keeps the original
        // colour.
        if (fiyat > PlayerCoin)
        {
            btn_satinal_bg.color = Color.gray;
        }
        else
        {
            btn_satinal_bg.color = btnColor;
        }
    }

    // Update is called once per frame
    void Update() {
    }

    public void On_SatinalTiklandi()
    {
        if(shopManager.SatinAlDene(bicakIdx))
        {
            Destroy(gameObject);
        }
    }
}
