/*
 * Shows the sprite for a rank on this Image and hides it for rank 0. replaceImages is indexed by
 * rank_id directly, so index 18 needs 19 entries. Start must run first.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityStandardAssets.Characters.FirstPerson;

public class RankResimGosterici : MonoBehaviour {

    public Sprite[] replaceImages;
    private Image m_rankImage;
    // Use this for initialization
    public void Start()
    {
        m_rankImage = GetComponent<Image>();
    }

    public void RankResmiDegistir(int rank_id)
    {
	       if(rank_id==0){
	       		m_rankImage.enabled=false;	
	       }else{
	        	m_rankImage.enabled = true;
	        	m_rankImage.sprite = replaceImages[rank_id];
	        }
	        
    }
}
