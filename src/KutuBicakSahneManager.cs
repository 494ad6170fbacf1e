/*
 * Shows the won knife. Start hides every model and the panel. Degistir sets the name labels and
 * enables only the model matching the base name. It then applies the handle and inner materials at
 * the given index, triggers the animation and opens the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class KutuBicakSahneManager : MonoBehaviour {
    public GameObject[] Modeller;
    public ItemBilgi ItemBilgi;
    public Animator KutuAcAnimator;
    public Text txtIsim;
    public Text txtIsimBase;
    public GameObject panelBicakSahne;
    public void Start()
    {
        foreach (GameObject go in Modeller)
        {
            go.SetActive(false);
        }
        panelBicakSahne.SetActive(false);
        panelBicakSahne.transform.localPosition = Vector3.zero;
    }
    
    public void Degistir(string isim, string isimBase, int materyalIndex)
    {
        txtIsim.text = isim;
        txtIsimBase.text = isimBase;
        // A base name not found in IsimlerBaseTekil throws here, after the labels have changed but
        // before any model does.
        int modelId = ItemBilgi.ModelIdGetir(isimBase);
        foreach (GameObject go in Modeller)
        {
            go.SetActive(false);
        }
        Modeller[modelId].SetActive(true);
        
        GameObject model = Modeller[modelId];
        MeshRenderer rendBicak = model.GetComponent<MeshRenderer>();

        Material[] mats = rendBicak.materials;
        mats[0] = ItemBilgi.MaterialsSap[materyalIndex];
        mats[1] = ItemBilgi.Materials[materyalIndex];  //Inner
        rendBicak.materials = mats;

        KutuAcAnimator.SetTrigger("Oynat");

        panelBicakSahne.SetActive(true);
    }
}
