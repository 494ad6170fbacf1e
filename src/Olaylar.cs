/*
 * A static publish-subscribe registry: Reset builds an empty handler list for every Olay value,
 * Takip adds a handler and keeps that list ordered by priority, and Bildir calls each handler of
 * an event in that order with the sender and data.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public delegate void OlayTakipci(object gonderen, object veri);

public class OncelikliOlayTakipci
{
    public OlayTakipci OlayTakipci { get; set; }
    public int Oncelik { get; set; }
}

internal static class Olaylar 
{
    static Dictionary<Olay, List<OncelikliOlayTakipci>> takipciler = new Dictionary<Olay, List<OncelikliOlayTakipci>>();

    public static void Reset()
    {
        takipciler = new Dictionary<Olay, List<OncelikliOlayTakipci>>();

        foreach (Olay olay in Enum.GetValues(typeof(Olay)))
        {
            takipciler.Add(olay, new List<OncelikliOlayTakipci>());
        }
    }

	public static void Takip (Olay olay, OlayTakipci takipci, int oncelik = 1)
	{
        takipciler[olay].Add(new OncelikliOlayTakipci { OlayTakipci = takipci, Oncelik = oncelik });

        // Kücük olan daha önemli.
        takipciler[olay].Sort((x, y) => x.Oncelik.CompareTo(y.Oncelik));
	}

	public static void Bildir (Olay olay, object gonderen, object veri)
	{
        foreach (OncelikliOlayTakipci ot in takipciler[olay])
            ot.OlayTakipci.Invoke(gonderen, veri);
	}
}
