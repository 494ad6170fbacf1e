/*
 * Saves the first launch time under kayittarihi in yyyyMMddHHmmssffff form when the key is empty.
 * It then loads it into KayitTarihi, which stays null until KayitKontrol runs.
 */
using UnityEngine;

public static class Kullanici
{
    public static string KayitTarihi = null;
    public static void KayitKontrol()
    {
        if (PlayerPrefs.GetString("kayittarihi").Length == 0) //kayit yapilmamis
        {
            string Tarih = System.DateTime.Now.ToString("yyyyMMddHHmmssffff");

            PlayerPrefs.SetString("kayittarihi", Tarih);
        }

        KayitTarihi = PlayerPrefs.GetString("kayittarihi");
        Debug.Log("kayittarihi:" + KayitTarihi);
    }
}
