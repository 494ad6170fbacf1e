/*
 * Stores the knife inventory in PlayerPrefs as comma-separated item indices under "inventory",
 * with the balance under "coin". InventoryGetir parses that string into the shared inventory_idler
 * list and invStr, and the other methods rely on that state. ItemBilgi must be assigned before any
 * price lookup.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;

public static class InventoryHelpers
{
    public static List<int> inventory_idler;
    public static bool debug=true;
    public static ItemBilgi ItemBilgi;

    public static string invStr;


    public static List<int> InventoryGetir()
    {
        inventory_idler = new List<int>();

        invStr = PlayerPrefs.GetString("inventory");
        if (debug)
            Debug.Log("InventoryGetir: " + invStr);
        if (invStr.Length > 0)
        {
            string[] arr = invStr.Split(',');
            foreach (var s in arr)
            {
                inventory_idler.Add(int.Parse(s));
            }

        }


        return inventory_idler;
    }
    /// <summary>
    /// itemIdx is a position in the saved list, not an item index. Selling removes that entry and
    /// credits half its price with integer division, so a price of 25 pays 12.
    /// </summary>
    public static void ItemSat(int itemIdx)
    {
        InventoryGetir();
        int coin = PlayerPrefs.GetInt("coin");


        
        inventory_idler = new List<int>();
        // The split reuses invStr as loaded by the InventoryGetir call above, so list positions
        // match what was parsed.
        string[] arr = invStr.Split(',');

        for (int i = 0; i < 
                arr.Length; i++)
        {
            if (i != itemIdx)
            {
                inventory_idler.Add(int.Parse(arr[i]));
            }

            else
            {

                var bicakIdx = int.Parse(arr[i]);
                coin += ItemBilgi.Fiyatlar[bicakIdx] / 2;
            }
        }

       


        string yeniInvStr = String.Join(",",
                                inventory_idler.Select(x => x.ToString()).ToArray());
        PlayerPrefs.SetString("inventory", yeniInvStr);
        PlayerPrefs.SetInt("coin", coin);

    }




    /// <summary>
    /// Rebuilds the saved string from every price-0 item in index order, then the list's priced
    /// items in list order; free items in the list are skipped so each appears once. Prices [0,
    /// 100, 0, 50] and list [0, 3, 1] give "0,2,3,1".
    /// </summary>
    public static void InventoryKaydet()
    {
        List<int> gecici = new List<int>();
        for (int i = 0; i < ItemBilgi.Fiyatlar.Length; i++)
        {
            var f = ItemBilgi.Fiyatlar[i];
            if (f == 0)
                gecici.Add(i);
        }

        foreach (var i in inventory_idler)
        {
            if (ItemBilgi.Fiyatlar[i] != 0)
                gecici.Add(i);
        }


        string yeniInvStr = String.Join(",",
                               gecici.Select(x => x.ToString()).ToArray());
        PlayerPrefs.SetString("inventory", yeniInvStr);


    }

    public static void InventoryEkle(int bicakIdx)
    {

        InventoryGetir();
        inventory_idler.Add(bicakIdx);
        InventoryKaydet();
        // Reloading after saving leaves inventory_idler in the same normalised order as the stored
        // string.
        InventoryGetir();

    }


}
