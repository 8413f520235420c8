/*
 * Each frame, stores CurrentScore as HighScore when it beats the loaded best, then reloads both
 * and shows the best. The check uses the score from the previous frame, so a new best shows one
 * frame later.
 */
using UnityEngine.UI;
using UnityEngine;

public class highscore : MonoBehaviour
{
    public static int score;
    public static int highscore1;
    Text text;

    void start()
    {

        PlayerPrefs.Save();

    }

    void Awake()
    {

        text = GetComponent<Text>();

    }

    void Update()
    {

        PlayerPrefs.Save();
        if (score > highscore1)
        {

            PlayerPrefs.SetInt("HighScore", score);
        }
      
        highscore1 = PlayerPrefs.GetInt("HighScore", 0);
        score = PlayerPrefs.GetInt("CurrentScore");
        text.text = "Best Score: " + highscore1;
      

    }
}
