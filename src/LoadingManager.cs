/*
 * Full-screen loading panel. Start registers it as GameState.LoadingManager and hides it. Goster
 * and Gizle toggle it, and Text reads or writes its label, as OptionsManager does while switching
 * quality.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoadingManager : MonoBehaviour {
    public GameObject PanelLoading;
    public Text txtLoading;
    public string Text {
        get {
            return txtLoading.text;
        }
        set {
            txtLoading.text = value;
        }
    }


   
    public void Goster()
    {
        PanelLoading.SetActive(true);
    }
    public void Gizle()
    {
        PanelLoading.SetActive(false);
    }

	// Use this for initialization
	void Start () {
        GameState.LoadingManager = this;
        PanelLoading.transform.localPosition = Vector3.zero;
        PanelLoading.SetActive(false);
    }
}
