/*
 * Runs the case-opening screen. Start turns the weight tables in ItemBilgi into cumulative
 * offsets, resets Olaylar, fills the scrolling strip through Reload and listens for the end of the
 * opening animation. KutuAc charges KutuFiyat, then rebuilds the strip, which picks a new prize at
 * slot 47. It starts the scroll animation and grants that prize at once. KutuAcAnimasyonBitti
 * later shows the knife scene or the new coin total and shows the button again. Coins live in
 * PlayerPrefs under "coin" and are re-read before each use.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class KutuAcManager : MonoBehaviour {
    public GameObject KutuAcContent;
    public GameObject KutuItem;
    public ItemBilgi ItemBilgi;
    public GameObject PanelKutuAc;
    public GameObject PanelKutuAnim;
    /// <summary>
    /// The prize. It is set only at strip slot 47 in KutuAcHazirla and is read by KutuAc and
    /// KutuAcAnimasyonBitti.
    /// </summary>
    KutuItemBilgi secilenItem;

    public KutuBicakSahneManager bicakSahne;
    public Animator KutuKaydirAnimator;
    public GameObject BtnKutuAc;
    public Text BtnKutuAcText;
    public AudioSource AudioKutuAc;

    public int KutuFiyat = 5;

    public int coin;
    public Text txt_coin;

    

    

    int bicakOlasilikToplam;
    int bpOlasilikToplam;
    /// <summary>
    /// Each entry holds the sum of all weights before it. For example, weights {5,3,2} give {0,5,8}
    /// with a total of 10.
    /// </summary>
    int[] bicakOlasilikKumulatif;
    int[] bpOlasilikKumulatif;

    List<KutuItem> itemler = new List<KutuItem>();

    struct KutuItemBilgi
    {
        public KutuItemTipi tip;
        public string isimBase;
        public string isim;
        public int id;
        public int bp;
        public Sprite resim;
    }

    enum KutuItemTipi
    {
        Bicak,Bp
    }

	// Use this for initialization
	void Start () {
        InventoryHelpers.ItemBilgi = ItemBilgi;
        BaslangicDegerleriniAyarla();

        Olaylar.Reset();

        PanelKutuAc.transform.localPosition = Vector3.zero;
        Reload();

        // KutuAnimasyonBittiKontrol raises this event when its AnimasyonBitti runs.
        Olaylar.Takip(Olay.KutuAcAnimasyonBitti, KutuAcAnimasyonBitti,1);
        BtnKutuAcYenile();
    }

    private void KutuAcAnimasyonBitti(object gonderen, object veri )
    {


        BtnKutuAc.SetActive(true);
        if (secilenItem.tip == KutuItemTipi.Bicak)
        {
            bicakSahne.Degistir(secilenItem.isim, secilenItem.isimBase, secilenItem.id);
        }
        if (secilenItem.tip == KutuItemTipi.Bp)
        {
            // coin already includes the points granted in KutuAc, and only the label waits until
            // the animation ends.
            txt_coin.text = coin.ToString();
        }

        BtnKutuAcYenile();
    }

    public void KutuAc()
    {
        coin = PlayerPrefs.GetInt("coin");
        txt_coin.text = coin.ToString();
        if (coin >= KutuFiyat)
        {
            // The button stays hidden until the animation-finished handler shows it again.
            BtnKutuAc.SetActive(false);
            coin -= KutuFiyat;
            PlayerPrefs.SetInt("coin", coin);

            // Coins are saved before Reload, which re-reads them and rebuilds the strip, choosing
            // the prize granted below.
            Reload();
            KutuKaydirAnimator.SetTrigger("oynat");

            AudioKutuAc.Play();
           
            print("isim: " + secilenItem.isim);
            if (secilenItem.tip == KutuItemTipi.Bicak)
            {
                InventoryHelpers.InventoryEkle(secilenItem.id);
                print("secilenItem: " + secilenItem.id);
            }
            if (secilenItem.tip == KutuItemTipi.Bp)
            {
                coin += secilenItem.bp;
                PlayerPrefs.SetInt("coin", coin);
            }
        }       
    }

    public void Reload()
    {
        coin = PlayerPrefs.GetInt("coin");
        txt_coin.text = coin.ToString();
        KutuAcBosalt();
        KutuAcHazirla();
    }

    public void KutuAcBosalt()
    {
        foreach (Transform child in KutuAcContent.transform)
        {
            KutuItem component = child.GetComponent<KutuItem>();
            // Only strip entries are removed, and other children of the content object stay.
            if (component)
            {
                Destroy(child.gameObject);
            }
        }
    }

    private void BaslangicDegerleriniAyarla()
    {
        bicakOlasilikToplam = 0;
        bpOlasilikToplam = 0;
        bicakOlasilikKumulatif = new int[ItemBilgi.Kuru1Olasilik.Length];
        bpOlasilikKumulatif = new int[ItemBilgi.KutuBpOlasilik.Length];

        for (int i = 0; i < ItemBilgi.Kuru1Olasilik.Length; i++)
        {
            bicakOlasilikKumulatif[i] = bicakOlasilikToplam;
            bicakOlasilikToplam += ItemBilgi.Kuru1Olasilik[i];
        }

        for (int i = 0; i < ItemBilgi.KutuBpOlasilik.Length; i++)
        {
            bpOlasilikKumulatif[i] = bpOlasilikToplam;
            bpOlasilikToplam += ItemBilgi.KutuBpOlasilik[i];
        }
    }

    private KutuItemBilgi RastgeleItem()
    {
        KutuItemBilgi result = new KutuItemBilgi();

        // The float range includes both ends. The draw is a knife when it falls below
        // KutuBicakOlasilik, and points otherwise.
        float r = Random.Range(0f,1f);
        if (r < ItemBilgi.KutuBicakOlasilik)
        {
            result.tip = KutuItemTipi.Bicak;
            int x = Random.Range(0, bicakOlasilikToplam);
            // Scanning from the end picks the last offset not above x. With offsets {0,5,8}, x = 6
            // gives index 1. A zero weight shares its offset with the next entry, which the scan
            // reaches first, so a zero-weight entry is never picked.
            for (int i = bicakOlasilikKumulatif.Length - 1; i >= 0; i--)
            {
                int num = bicakOlasilikKumulatif[i];
                if (x >= num)
                {
                    result.id = i;
                    result.isim = string.Empty;
                    // Knife draws show only the rare label and sprite in the strip. The real name
                    // is filled in for the prize slot alone.
                    result.isimBase = "Rare Item";
                    result.resim = ItemBilgi.KutuRareResim;
                    break;
                }
            }
        }
        else
        {
            result.tip = KutuItemTipi.Bp;
            int x = Random.Range(0, bpOlasilikToplam);
            for (int i = bpOlasilikKumulatif.Length - 1; i >= 0; i--)
            {
                int num = bpOlasilikKumulatif[i];
                if (x >= num)
                {
                    result.isim = ItemBilgi.KutuBpler[i]+"";
                    result.isimBase = "Bhop Point";
                    result.bp = ItemBilgi.KutuBpler[i];
                    result.resim = ItemBilgi.KutuBpResimler[i];
                    break;
                }
            }
        }
        return result;
    }

    void KutuAcHazirla()
    {
        Vector3 tmp = PanelKutuAnim.transform.localPosition;
        // Integer Range excludes its top, so the start offset lies between -210 and 104.
        tmp.x = Random.Range(-210, 105);
        PanelKutuAnim.transform.localPosition = tmp;

        for (int i = 0; i < 50; i++)
        {
            KutuItemBilgi item = RastgeleItem();

            GameObject o = Instantiate(KutuItem);
            KutuItem component = o.GetComponent<KutuItem>();
            
            component.BicakResim.sprite = item.resim;
            component.txt_isimbase.text = item.isimBase;
            
            component.txt_isim.text = item.isim;

            // Slot 47 of the 50 is the prize. Its name, base name and picture are replaced from
            // ItemBilgi using the drawn id.
            if (i == 47)
            {
                component.bgColor = Color.black;
                component.Yenile();
                secilenItem = item;
                secilenItem.isim = ItemBilgi.Isimler[item.id];
                secilenItem.isimBase = ItemBilgi.IsimlerBase[item.id];
                secilenItem.resim = ItemBilgi.Resimler[item.id];
            }
            itemler.Add(component);
            component.bgColor = Color.black;
            o.transform.SetParent(KutuAcContent.transform, false);
        }
        txt_coin.text = coin.ToString();
    }

    public void On_BtnClose()
    {
        SceneManager.LoadScene("mainmenu");
    }    

    public void BtnKutuAcYenile()
    {
        coin = PlayerPrefs.GetInt("coin");
        // When the player cannot afford a case, the button turns grey and shows the price.
        if (coin < KutuFiyat)
        {
            BtnKutuAc.GetComponent<Image>().color = Color.gray;
            BtnKutuAcText.text = KutuFiyat+" BP";
        }
    }
}
