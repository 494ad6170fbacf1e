/*
 * Builds the shop from ItemBilgi and keeps the coin balance in PlayerPrefs under "coin". Reload
 * takes the InventoryManager from the same GameObject and reloads it. It then reads the coins,
 * clears the old entries and creates one ShopItem for each item with a nonzero price. SatinAlDene
 * rebuilds the list whether or not the purchase succeeds, so the entries match the current
 * balance.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShopManager : MonoBehaviour
{
    public GameObject ShopContent; //shop item lerin altina eklenecegi yer

    public GameObject ShopItem;//shopitem prefab
    public ItemBilgi ItemBilgi; //itemlarin resim ve fiyatlari

    public GameObject PanelShop; // sade panel around

    public Text txt_Coin;

    public InventoryManager inv; //envanter
    public int coin;

    List<ShopItem> itemler = new List<ShopItem>();

    // Use this for initialization
    void Start () {
        //portrait disinda gizle (wire de kalmasinlar diye bunu da koymak lazim)
        PanelShop.transform.localPosition = Vector3.zero;        
        // The shop panel is moved to the origin and hidden until On_PanelAcClicked opens it.
        PanelShop.SetActive(false);
        Reload();
    }


    public void Reload()
    {
        // Requires an InventoryManager on this GameObject; inv is reassigned from GetComponent on
        // every call.
        inv = GetComponent<InventoryManager>();
        inv.Reload();
        CoinGetir();
        ShopBosalt();
        ShopHazirla();
    }


    public void CoinGetir()
    {
        coin = PlayerPrefs.GetInt("coin");
        txt_Coin.text = coin.ToString();
    }
    public void ShopBosalt()
    {
        itemler.Clear();
        // Only children that carry a ShopItem are destroyed, so other content under ShopContent
        // remains. Destroy takes effect at the end of the frame, so old and new entries briefly
        // exist together when ShopHazirla runs right after.
        foreach (Transform child in ShopContent.transform)
        {
            ShopItem s = child.GetComponent<ShopItem>();
            if(s)
            {
                Destroy(child.gameObject);
            }
        }
    }

    public void CoinKaydet()
    {
        PlayerPrefs.SetInt("coin", coin);
        CoinGetir();
    }

    void ShopHazirla()
    {
        for (int i=0; i < ItemBilgi.Isimler.Length; i++)
        {
            // The loop runs over Isimler.Length, so Fiyatlar must be at least as long. With prices
            // {0, 50, 100}, entries are created only for indices 1 and 2.
            if(ItemBilgi.Fiyatlar[i] == 0) //acilmis vaye sahip bicaklari yukleme
            {
                continue;
            }
            GameObject o = Instantiate(ShopItem);
            ShopItem si = o.GetComponent<ShopItem>();
            si.shopManager = this;
            si.bicakIdx = i;
            si.PlayerCoin = coin;
            itemler.Add(si);

            // These fields are set before the new instance's Start runs, and ShopItem.Start reads
            // bgColor, bicakIdx and PlayerCoin.
            si.bgColor = Color.black;

            // Passing false keeps the prefab's local layout under ShopContent.
            o.transform.SetParent (ShopContent.transform, false);       
        }
    }

    public bool SatinAlDene(int bicakIdx)
    {
        if(coin >= ItemBilgi.Fiyatlar[bicakIdx])
        {
            inv.InventoryEkle(bicakIdx);
            // With 150 coins and a price of 100, the balance drops to 50; CoinKaydet then saves it
            // and updates the display.
            coin -= ItemBilgi.Fiyatlar[bicakIdx];
            CoinKaydet();
            ShopBosalt();
            ShopHazirla();
            return true;
        } else
        {
            ShopBosalt();
            ShopHazirla();
        }
        return false;
        
    }

    /// <summary>
    /// Updates the coin value and button colour of the existing entries without rebuilding them.
    /// </summary>
    public void ButonlariGuncelle()
    {
        print("ButonlariGuncelle");
        foreach(ShopItem s in itemler)
        {
            s.PlayerCoin = coin;
            s.ButonRenkAyarla();
            print("b: " + s);
            
        }
    }


    public void On_PanelKapatClicked()
    {
        PanelShop.SetActive(false);
    }

    public void On_PanelAcClicked()
    {
        PanelShop.SetActive(true);
    }

    public void On_InventoryClicked()
    {
        inv.Reload();
        inv.PanelInventory.SetActive(true);
        PanelShop.SetActive(false);
    }
}
