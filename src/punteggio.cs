/*
 * Shows the static score in the attached Text every frame. Awake publishes the scene's game-over
 * text and death effect through statics when they are assigned, then resets score to 0. On the
 * game-over screen, or when the Resume preference is 1, it reloads CurrentScore and passes it to
 * OnceCloudServices.SubmitScoreToEndless.
 */
using UnityEngine.UI;
using UnityEngine;

public class punteggio : MonoBehaviour
{

    public static int score;
    Text text;
    public static GameObject GameOverText;
    public GameObject GOText;
    public bool isGameOver;
    //Deathfx
    public static GameObject DeathFX;
    public GameObject DeathFX_local;

    void Awake()
    {

        if (DeathFX_local != null)
        {
            DeathFX = DeathFX_local;
        }
        if (GOText != null)
            GameOverText = GOText;
        text = GetComponent<Text>();
        score = 0;
        if (isGameOver || PlayerPrefs.GetInt("Resume") == 1) {
        
            score = PlayerPrefs.GetInt("CurrentScore");
            text.text = $"{score}";

            OnceCloudServices.instance.SubmitScoreToEndless(score);
            
        }
    }

    void Update()
    {

        text.text = $"{score}";


    }

}
