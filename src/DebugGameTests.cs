/*
 * Debug harness: on start it makes the assigned Rigidbody kinematic and sets GameState.FB.showGui
 * to false. It then draws three immediate-mode buttons that switch the body's kinematic flag or
 * load the "mainmenu-tests2" scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class DebugGameTests : MonoBehaviour
{
    public Rigidbody rb;

    public RawImage avatar;

	public Texture testTex;

    void Start()
    {
        // The body starts with physics off and stays that way until the "rb false" button is
        // pressed.
        rb.isKinematic = true;

        print("GameState.FB: " + GameState.FB);

        GameState.FB.showGui = false;
    }
    

    void OnGUI()
    {
        if (GUI.Button(new Rect(40, 50, 100, 50), "rb false"))
        {
            rb.isKinematic = false;
        }

        if (GUI.Button(new Rect(40, 150, 100, 50), "rb true"))
        {
            rb.isKinematic = true;
        }
        if (GUI.Button(new Rect(40, 250, 100, 50), "menu"))
        {
            SceneManager.LoadScene("mainmenu-tests2");
        }
    }
}
