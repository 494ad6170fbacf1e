/*
 * Keeps the player's owned item indices, read through InventoryHelpers, in step with stored data,
 * and shows one InventoryItem entry per index inside PanelInventoryContent. Start loads the list
 * and rewrites the stored copy so that every zero-price item is included. It then hides the panel,
 * rebuilds it with Reload and hands ItemBilgi to InventoryHelpers. Reload re-reads the active
 * item, the list and the coin count from PlayerPrefs before it clears and refills the panel.
 * InventoryEkle only updates storage and the item count text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;


public class InventoryManager : MonoBehaviour
{

    /// <summary>
    /// Indices into the ItemBilgi arrays. Paid indices may repeat, while InventoryKaydet stores
    /// each zero-price index exactly once.
    /// </summary>
    public List<int> inventory_idler;

    public GameObject PanelInventory;
    public GameObject PanelInventoryContent;
    public GameObject InventoryItem;
    public ItemBilgi ItemBilgi;
    public ShopManager shopManager;

    public int aktifBicak;
    public Text txtTotalItem;

    public Text txtCoin;


    public bool debug = true;

    // Use this for initialization
    void Start()
    {
        inventory_idler = InventoryHelpers.InventoryGetir();
        InventoryKaydet();

        PanelInventory.SetActive(false);
        PanelInventory.transform.localPosition = Vector3.zero;
        Reload();
        InventoryHelpers.ItemBilgi = ItemBilgi;
    }

    public void Reload()
    {
        aktifBicak = PlayerPrefs.GetInt("aktifbicak");


        inventory_idler = InventoryHelpers.InventoryGetir();


        txtTotalItem.text = string.Format("items: {0}", inventory_idler.Count);

        txtCoin.text = PlayerPrefs.GetInt("coin").ToString();

        PanelBosalt();
        PanelDoldur();
    }

    void PanelBosalt()
    {
        foreach (Transform child in PanelInventoryContent.transform)
        {
            Destroy(child.gameObject);
        }
    }
    void PanelDoldur()
    {
        for (int i = 0; i < inventory_idler.Count; i++)
        {
            int bicakIdx = inventory_idler[i];
            GameObject o = Instantiate(InventoryItem);
            InventoryItem invItem = o.GetComponent<InventoryItem>();
            invItem.inventoryManager = this;
            invItem.bicakIdx = bicakIdx;
            invItem.siraIdx = i;
            o.transform.SetParent(PanelInventoryContent.transform, false);
        }
    }

    public void InventoryKaydet()
    {
        List<int> gecici = new List<int>();

        // Stored order is every zero-price index first, then the list's paid indices in their
        // order with duplicates kept. For example, Fiyatlar {0,5,0,7} with list {1,0,3,1} is saved
        // as "0,2,1,3,1".
        for (int i = 0; i < ItemBilgi.Fiyatlar.Length; i++)
        {
            int fiyat = ItemBilgi.Fiyatlar[i];
            if (fiyat == 0)
            {
                gecici.Add(i);
            }
        }


        foreach (var item in inventory_idler)
        {
            // An index past the end of Fiyatlar throws here, before anything is saved.
            if (ItemBilgi.Fiyatlar[item] != 0) //BP ile satın alınan bir items
            {
                gecici.Add(item);
            }
        }

        string[] ad = gecici.Select(x => x.ToString()).ToArray();
        string result = string.Join(",", ad);
        PlayerPrefs.SetString("inventory", result);
    }

    /// <summary>
    /// Reads storage fresh, appends and saves. It then reads storage again so the count reflects
    /// the normalised list. The panel itself is not rebuilt.
    /// </summary>
    internal void InventoryEkle(int bicakIdx)
    {
        inventory_idler = InventoryHelpers.InventoryGetir();
        inventory_idler.Add(bicakIdx);
        InventoryKaydet();

        inventory_idler = InventoryHelpers.InventoryGetir();
        txtTotalItem.text = string.Format("items: {0}", inventory_idler.Count);

    }


    public void On_PanelInventoryKapatClicked()
    {
        print("On_PanelInventoryKapatClicked");
        PanelInventory.SetActive(false);
    }

    public void On_ShopClicked()
    {
        shopManager.Reload();
        PanelInventory.SetActive(false);
        shopManager.PanelShop.SetActive(true);
    }

}
