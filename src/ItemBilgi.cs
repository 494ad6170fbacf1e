/*
 * Inspector-filled tables describing the items, mostly parallel arrays indexed by item id, plus a
 * lookup from base name to model index.
 */
using System;
using UnityEngine;

public class ItemBilgi : MonoBehaviour
{
    public String[] IsimlerBaseTekil;
    public String[] IsimlerBase;
    public String[] Isimler;
    public int[] Fiyatlar;

    public Material[] Materials;
    public Material[] MaterialsSap;
    public Sprite[] Resimler;

    public int[] Kuru1Olasilik;
    
    public int[] KutuBpler;
    public int[] KutuBpOlasilik;
    public Sprite[] KutuBpResimler;
    public Sprite KutuRareResim;

    public float KutuBicakOlasilik;

    /// <summary>
    /// Returns the first IsimlerBaseTekil index equal to the name, compared case-sensitively, and
    /// throws when none matches.
    /// </summary>
    public int ModelIdGetir(String IsimBase)
    {
        for (int i = 0; i < IsimlerBaseTekil.Length; i++)
        {
            if (IsimlerBaseTekil[i].Equals(IsimBase))
            {
                return i;
            }
        }
        throw new Exception("Model Id bulunamadi");
    }
}
