/*
 * End-of-run score board. Start centres it horizontally, keeping its height, and hides it. Show
 * mutes the background music component, fills the score, time and best score through RefreshUI and
 * shows the board, and Hide reverses that. The rank picture and text are set separately.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreBoardManager : MonoBehaviour {
    public GameObject m_ScoreBoard;

    public Text m_score;
    public Text m_hiscore;
    public Text m_time;

    public Image m_rankImage;
    public Image m_bestbackground;
    public RectTransform background;
    public Sprite[] replaceImages;

    public Text m_rankText;
    public Text TextRankedScore;
    public Text TextRankedTime;

    public Text txtCoin;
    public Text txtCoinTotal;

    public AudioSource bgMusic;

    // Use this for initialization
    void Start () {
        m_ScoreBoard.transform.localPosition = new Vector3(0f, m_ScoreBoard.transform.localPosition.y, 0f);
        m_ScoreBoard.SetActive(false);
    }

    public void RankResmiDegistir(int rank_id)
    {
        // Rank 0 hides the image, so replaceImages[0] is never shown. Other ranks index the array
        // directly.
        if (rank_id == 0)
        {
            m_rankImage.enabled = false;
        }
        else
        {
            m_rankImage.enabled = true;
            m_rankImage.sprite = replaceImages[rank_id];
        }
    }

    public void Show(int score, int seconds)
    {

        // Disabling the AudioSource component stops the music until Hide enables it again.
        bgMusic.enabled = false;

        this.RefreshUI(score, seconds);
        m_ScoreBoard.SetActive(true);
    }

    public void RefreshUI(int score,int seconds)
    {
        
        // The best score comes from the PlayerPrefs key hiScore and reads 0 when missing.
        string highScore = PlayerPrefs.GetInt("hiScore").ToString();
        int hiTime = PlayerPrefs.GetInt("hiTime");
        m_score.text = string.Format("SCORE : {0}", score);
        // Seconds are formatted by GameManagerHelpers.FormatSeconds for both time labels.
        m_time.text = string.Format("TIME : {0}", GameManagerHelpers.FormatSeconds(seconds));

        m_hiscore.text = string.Format("BEST SCORE : {0}", highScore);
 


        TextRankedScore.text = score.ToString();
        TextRankedTime.text = GameManagerHelpers.FormatSeconds(seconds);
        m_ScoreBoard.transform.localScale = new Vector3(1f, 1f, 1f);
    }
    public void Hide()
    {
        bgMusic.enabled = true;
        m_ScoreBoard.SetActive(false);
    }

    internal void RankTextDegistir(string rank_str)
    {
        m_rankText.text = rank_str;
    }
}
