/*
 * Switches scenes from two buttons: each handler stores the target scene in hedefSahne, shows the
 * shared loading screen from GameState.LoadingManager, and then loads that scene through
 * sahneYukle.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using UnityEngine.SceneManagement;

using UnityEngine.Advertisements;

class ButonManager : MonoBehaviour
{
    private string hedefSahne;

    public void OnTryAgain()
    {
        hedefSahne = "game";


        // get loading manager from game state.
        GameState.LoadingManager.Text = "Loading game, please wait.";
        GameState.LoadingManager.Goster();

        // Invoke finds sahneYukle by its name string, so renaming the method breaks this. The 0.1
        // second delay lets the loading text appear before LoadScene runs.
        Invoke("sahneYukle", 0.1f);
    }

    private void sahneYukle()
    {
        SceneManager.LoadScene(hedefSahne);
    }

    public void OnMainMenu()
    {
        hedefSahne = "mainmenu";


        // get loading manager from game state.
        GameState.LoadingManager.Text = "Loading menu, please wait.";
        GameState.LoadingManager.Goster();
        Invoke("sahneYukle", 0.1f);
    }
}
