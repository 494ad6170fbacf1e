/*
 * Shows the model for the saved active item and colours it. The item's base name is mapped to a
 * model index through ItemBilgi.ModelIdGetir unless knifePicsModelId overrides it, and every other
 * model is hidden. In normal mode the player animator also gets a trigger named after the model
 * and the item's materials are applied. In picture mode the material index comes from
 * materyal_index instead.
 */
using UnityEngine;


public class KnifeController : MonoBehaviour {
    public GameObject[] Modeller;
    public ItemBilgi ItemBilgi;
    public Animator PlayerAnimator;
    MeshRenderer rendBicak;
    MeshRenderer rendSaat;
    SkinnedMeshRenderer rendBicakResimMode;
    public int materyal_index = 0;
    public bool bicakResimMode = false;
    public float changeInterval = 2.0f;
    /// <summary>
    /// Any value of 0 or more replaces the computed model index, while -1 keeps it.
    /// </summary>
    public int knifePicsModelId = -1;

    enum ModelBilgi
    {
        M9Bayonet,
        Karambit,
        Watch
    }



    // Use this for initialization
    void Start () {
        int idx = PlayerPrefs.GetInt("aktifbicak");

        string modelIsim = ItemBilgi.IsimlerBase[idx];
        int modelId = ItemBilgi.ModelIdGetir(modelIsim);
        if (knifePicsModelId >= 0)
        {
            modelId = knifePicsModelId;
        }

        modelleriGizle();
        Modeller[modelId].SetActive(true);
        GameObject model = Modeller[modelId];
        rendBicak = model.GetComponent<MeshRenderer>();
        if (!bicakResimMode)
        {
            string animTrigger = ItemBilgi.IsimlerBaseTekil[modelId];
            Debug.Log("animTrigger: "+ animTrigger);

            if (PlayerAnimator != null)
            {
                PlayerAnimator.SetTrigger(animTrigger);
            }
            else
            {
                print("PlayerAnimator null");
            }

            MateryalDegistir(idx);
        }
        else
        {
            rendBicakResimMode = GetComponent <SkinnedMeshRenderer>();
            MateryalDegistir(this.materyal_index);

            

        }

    }

    private void modelleriGizle()
    {
        foreach (GameObject go in Modeller)
        {
            go.SetActive(false);
        }
    }

    /// <summary>
    /// Slot 0 takes the handle material and slot 1 the inner one, both at the same index, so the
    /// renderer needs at least two slots. The array is assigned back because editing the returned
    /// copy alone changes nothing.
    /// </summary>
    public void MateryalDegistir(int m_index)
    {
        Material[] mats = rendBicak.materials;
        mats[0] = ItemBilgi.MaterialsSap[m_index];
        mats[1] = ItemBilgi.Materials[m_index];  //Inner
        rendBicak.materials = mats;

       
    }
}
