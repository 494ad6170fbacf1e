/*
 * Raises Olay.KutuAcAnimasyonBitti with itself as sender and no data.
 */
using UnityEngine;

public class KutuAnimasyonBittiKontrol : MonoBehaviour {

    public void AnimasyonBitti()
    {
        Olaylar.Bildir(Olay.KutuAcAnimasyonBitti, this, null);
    }
}
