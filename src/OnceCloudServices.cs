/*
 * Keeps one instance alive across scene loads, destroying any later duplicate in Awake, and sends
 * scores to the CloudOnce Highscore leaderboard.
 */
using CloudOnce;
using UnityEngine;

public class OnceCloudServices : MonoBehaviour
{
    public static OnceCloudServices instance;
    private void Awake()
    {
        TestSingleton();
    }

    void TestSingleton()
    {
        if (instance!=null)
        {
            Destroy(gameObject);
        }else
        {
            instance=this;
            DontDestroyOnLoad(gameObject);

        }
    }

    public void SubmitScoreToEndless(int score)
    {
        CloudOnce.Leaderboards.Highscore.SubmitScore(score);
    }
}
