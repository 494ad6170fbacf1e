/*
 * Options panel that keeps shadows, anti-aliasing and look sensitivity in PlayerPrefs and colours
 * the buttons matching the current values. Awake registers it in GameState and repairs the
 * sensitivity. Start pushes the stored anti-aliasing into QualitySettings and, if the panel
 * exists, hides it and refreshes it through UIGuncelle. A quality change shows the LoadingManager,
 * applies the level after a short Invoke delay and then hides the LoadingManager again.
 */
using UnityEngine;
using UnityEngine.UI;

public class OptionsManager : MonoBehaviour {

    public GameObject PanelOptions;
    public GameObject PanelGraphcsButtons;
    public GameObject PanelAAButtons;

    public Color renkAktif;
    public Color renkPasif;

    public Image imgBtnShadow;
    public Text txtBtnShadow;

    private string hedefgrafik = string.Empty;

    public int offsetY = 160;
    public int offsetX = 125;

    public Text txtSensivity;
    public Slider sldSensivitySlider;

    /// <summary>
    /// Stored inverted, so 0 means shadows on and a missing key reads as on.
    /// </summary>
    public bool Golge
    {
        get
        {
            return PlayerPrefs.GetInt("opt_golge") == 0; 
        }
        set
        {
            int kapali = 1;
            if (value)
            {
                kapali = 0;
            }
            PlayerPrefs.SetInt("opt_golge", kapali);
        }
    }

    public int AntiAliasing
    {
        // Reads the live QualitySettings value rather than the saved one.
        get
        {
            return QualitySettings.antiAliasing;
        }
        set
        {

            QualitySettings.antiAliasing = value;
            PlayerPrefs.SetInt("opt_aa", value);
        }
    }

    public float Sensivity
    {
        get
        {
            return PlayerPrefs.GetFloat("opt_sens");
        }
        set
        {
            PlayerPrefs.SetFloat("opt_sens", value);
        }
    }

    // Use this for initialization
    void Awake () {
        GameState.Options = this;

        // A missing key reads as 0, so on a first run, or with any value below 0.5, sensitivity is
        // set to 1.
        if (Sensivity < 0.5f)
        {
            Sensivity = 1f;
        }
    }
    void Start()
    {
        AyarlariOku();
        if (PanelOptions)
        {
            PanelOptions.SetActive(false);
            PanelOptions.transform.localPosition = Vector3.zero;
            UIGuncelle();
        }
    }

    void AyarlariOku()
    {

        // With no saved value this sets anti-aliasing to 0, which turns it off.
        AntiAliasing = PlayerPrefs.GetInt("opt_aa");
    }

    public void UIGuncelle()
    {

        // Buttons are named after quality levels, so a level named High matches the child
        // ButtonHigh.
        string hedef = "Button" + QualitySettings.names[QualitySettings.GetQualityLevel()];

        foreach (Transform item in PanelGraphcsButtons.transform)
        {
            Image img = item.gameObject.GetComponent<Image>();
            if (hedef == item.name)
            {
                img.color = renkAktif;
            }
            else
            {
                img.color = renkPasif;
            }
        }

        foreach (Transform item in PanelAAButtons.transform)
        {
            Image img = item.gameObject.GetComponent<Image>();
            // Anti-aliasing buttons are named by sample count, such as 2 or 4.
            if (item.name == AntiAliasing.ToString())
            {
                img.color = renkAktif;
            }
            else
            {
                img.color = renkPasif;
            }
        }

        if (Golge)
        {
            imgBtnShadow.color = renkAktif;
            txtBtnShadow.text = "Shadows On";
        }
        else
        {
            imgBtnShadow.color = renkPasif;
            txtBtnShadow.text = "Shadows Off";
        }

        txtSensivity.text = Sensivity.ToString("F2");
        sldSensivitySlider.value = Sensivity;

    }

    public void GrafikAyarla(string grafik)
    {
        hedefgrafik = grafik;
        GameState.LoadingManager.Text = "Graphics settings changing, please wait.";
        GameState.LoadingManager.Goster();
        // Invoke finds the method by name, so renaming grafikAyarlariniUygula breaks this call.
        // The delay gives the loading panel a chance to be drawn first.
        Invoke("grafikAyarlariniUygula", 0.1f);
    }

    void grafikAyarlariniUygula()
    {
        // An unknown name leaves the level unchanged. If names repeated, the last match would win.
        for (int i = 0; i < QualitySettings.names.Length; i++)
        {
            if (hedefgrafik == QualitySettings.names[i])
            {
                QualitySettings.SetQualityLevel(i);
            }
        }
        // The two lowest levels always turn shadows off.
        if (QualitySettings.GetQualityLevel() < 2)
        {
            Golge = false;

        }
        GameState.LoadingManager.Gizle();
        UIGuncelle();
    }

    public void On_OptionsPanelKapat()
    {
        PanelOptions.SetActive(false);
    }
    public void On_GolgeClicked()
    {
        Golge = !Golge;
        // At those levels the toggle therefore has no lasting effect.
        if (QualitySettings.GetQualityLevel() < 2)
        {
            Golge = false;
        }

        UIGuncelle();
    }

    public void On_OptionsAADegistir(string aa)
    {
        // int.Parse throws on a non-numeric button argument.
        AntiAliasing = int.Parse(aa);
        UIGuncelle();
    }

    public void On_SensivitySlider()
    {
        Sensivity = sldSensivitySlider.value;
        txtSensivity.text = Sensivity.ToString("F2");
    }

    public void On_SensivityResetClicked()
    {
        Sensivity = 1f;
        UIGuncelle();
    }

}
