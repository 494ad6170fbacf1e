/*
 * Holds the current score. Assigning Score updates the linked UI text, or logs an error when none
 * is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour
{
    /// <summary>
    /// ui text objesi
    /// </summary>
    public Text UITextScore;

    /// <summary>
    /// Serialized for the Inspector, but edits made there skip the text update.
    /// </summary>
    [SerializeField]
    private int m_score;

    public int Score
    {
        get
        {
            return this.m_score;
        }
        set
        {
            this.m_score = value;
            if (UITextScore != null)
            {
                this.UITextScore.text = this.m_score.ToString();
            }
            else
            {
                Debug.LogError("ScoreManager icin UITextScore belirtilmemis");
            }
        }
    }
}
