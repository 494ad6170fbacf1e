/*
 * Shows one inventory row: the picture and names come from ItemBilgi and the sell price from
 * itemBilgi, both looked up by bicakIdx. Clicking the row makes it the active knife and highlights
 * it, and the sell button removes it by its list position.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryItem : MonoBehaviour
{
    public Color bgColor;
    public Image BicakResim;
    public ItemBilgi ItemBilgi;
    public int bicakIdx;

    public Text txt_isimbase;
    public Text txt_isim;
    public Text txt_fiyatSat;
    public ItemBilgi itemBilgi;
    public GameObject btnSat;
    public InventoryManager inventoryManager;

    private Color btnColor;
    private Image bg;
    public Color SeciliColor;

    public int siraIdx;

    private int satisFiyat;


	// Use this for initialization
	void Start () {
        bg = GetComponent<Image>();
        bgColor = bg.color;

        BicakResim.sprite = ItemBilgi.Resimler[bicakIdx];
        txt_isimbase.text = ItemBilgi.IsimlerBase[bicakIdx];
        txt_isim.text = ItemBilgi.Isimler[bicakIdx];

        // Half the price with integer division; items that pay 0 this way have their sell button
        // hidden.
        satisFiyat = itemBilgi.Fiyatlar[bicakIdx] / 2;
        txt_fiyatSat.text = string.Format("{0} BP", satisFiyat);

        if (satisFiyat == 0)
        {
            btnSat.SetActive(false);
        }

        if (inventoryManager != null)
        {
            if (bicakIdx == inventoryManager.aktifBicak)
                this.bg.color = SeciliColor;
        }
        
	}


    public void ItemSat()// inventory button
    {
        gameObject.SetActive(false);

        // siraIdx must match the row's position in the saved inventory string, because selling
        // removes the entry at that position.
        InventoryHelpers.ItemSat(siraIdx);

        // Satistan sonra liste yeniden kurulur: sayi ve coin yazilari yenilenir, kalan satirlarin
        // siraIdx'i kaydedilen siraya uyar.
        inventoryManager.Reload();
    }

    public void On_InventoryItemClicked()
    {
        print("On_InventoryItemClicked");
        print("bicakIdx: " + bicakIdx);

        SeciliAyarla();
    }

    void SeciliAyarla()
    {
        PlayerPrefs.SetInt("aktifbicak", bicakIdx);

        // Every sibling Image is reset to this row's base colour before this row is highlighted,
        // so only one row appears selected.
        foreach (Transform child in transform.parent)
        {
            Image img = child.gameObject.GetComponent<Image>();
            if (img)
            {
                img.color = bgColor;
            }
        }

        bg.color = SeciliColor;

    }
}
