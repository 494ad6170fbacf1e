/*
 * Spawns one knife preview for each material index from MateryelIndexBaslangic through
 * MateryelIndexSon, inclusive, and configures each preview for ModelID. The previews are laid out
 * in rows of five.
 */
using UnityEngine;
using UnityEngine.UI;

public class BicakResimManager : MonoBehaviour {

	public GameObject BicakResim;
	public ItemBilgi ItemBilgi;

	float x=0;
	float z=0;

	public int ModelID=1;
	public int MateryelIndexBaslangic = 10;
	public int MateryelIndexSon = 19;

	// Use this for initialization
	void Start () {
	
		for (int i = MateryelIndexBaslangic; i<=MateryelIndexSon; i++)
		{

			GameObject clone = Instantiate(BicakResim);

			
			KnifeController knifeController = clone.GetComponent<KnifeController>();
			// The modulo wraps indices past the material count. x steps 0, 5, 10, 15, 20; at 25 it
			// resets to 0 and z drops by 5, so the default range 10 to 19 makes two rows.
			int matIdx = i % ItemBilgi.Materials.Length;

			knifeController.bicakResimMode=true;
			knifeController.materyal_index = matIdx;
			knifeController.knifePicsModelId = ModelID;

			clone.transform.position = new Vector3(x, 0, z);
			x+=5;
			if (x>=25)
			{
				z-=5;
				x=x%25;
			}
		}	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
