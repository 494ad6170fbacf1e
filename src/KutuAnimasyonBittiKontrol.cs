using UnityEngine;

public class KutuAnimasyonBittiKontrol : MonoBehaviour {
    public KutuAnimasyonBittiKontrol()
    {

    }

    public void AnimasyonBitti()
    {
        Olaylar.Bildir(Olay.KutuAcAnimasyonBitti, this, null);
    }
}
