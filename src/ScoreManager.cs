/*
 * Keeps the coin count in memory and writes every change back to PlayerPrefs so it survives
 * restarts. Awake stores 300 coins only when no saved value exists, and Start loads the saved
 * value, so GetCurrentScore returns 0 if called before Start runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour
{
    public static ScoreManager instance;            //Singleton instance
    private int score;

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);

        if (!PlayerPrefs.HasKey("ludomainscore"))
            PlayerPrefs.SetInt("ludomainscore", 300);              //Initial coin for the first time played game
    }

    void Start()
    {
        score = PlayerPrefs.GetInt("ludomainscore");
    }

    public int GetCurrentScore()
    {
        return score;
    }

    public void IncreaseCurrentScore(int _score)
    {
        score += _score;
        PlayerPrefs.SetInt("ludomainscore", score);
    }

    public void DecreaseCurrentScore(int _score)
    {
        score -= _score;
        PlayerPrefs.SetInt("ludomainscore", score);
    }
}
