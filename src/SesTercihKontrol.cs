using UnityEngine;

class SesTercihKontrol : MonoBehaviour {

    public GameObject Player;

    void Start () {
        string sesBD;
        sesBD = PlayerPrefs.GetString("b_music");
        bool music = ((sesBD == "False") ? false : true);

        sesBD = PlayerPrefs.GetString("b_fx");
        bool fx = ((sesBD == "False") ? false : true);

        if (music == false) // music kapaliysa ambiantimusic sesini kapat
            Camera.main.GetComponent<AudioSource>().enabled = false;

        if (fx == false) // sfx kapaliysa oyun icerisindeki ses kaynaklarini mute yap
            Player.GetComponent<AudioSource>().enabled = false;
    }
}
