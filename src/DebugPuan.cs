/*
 * On start, reads three integer PlayerPrefs totals and prints each of them. A key that was never
 * saved reads as 0.
 */
using UnityEngine;

class DebugPuan : MonoBehaviour
{
    // Use this for initialization
    void Start()
    {
        _debugPuan();
    }

    void _debugPuan()
    {
        int toplamPuan = PlayerPrefs.GetInt("toplam_puan");
        int toplamOyun = PlayerPrefs.GetInt("toplam_oyun");
        int toplamSure = PlayerPrefs.GetInt("toplam_sure");
        print("toplam_puan: " + toplamPuan);
        print("toplam_oyun: " + toplamOyun);
        print("toplam_sure: " + toplamSure);
    }
}
