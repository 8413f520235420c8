/*
 * Runs the defeat menu, which offers a restart, a continue for 90 coins from the stored "Money"
 * total, or a free continue after a rewarded ad finishes. While the "Resume" flag in PlayerPrefs
 * is 1, the ad and resume buttons are replaced. A finished ad sets FreeRun, and Continua reads it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class MenuSconfitta : MonoBehaviour
{
    public static int MenoMoney; 
    public static int FreeRun;
    public GameObject Money;
    public GameObject Arrow; 
    public GameObject AdsButton;
    public GameObject AdsButtonReplacement;
    public GameObject ResumeButton;
    public GameObject ResumeButtonReplacement;


    
    // Use this for initialization
    void Start()
    {
        // Time.timeScale carries over between scene loads, so it is set back to 1 here.
        Time.timeScale = 1.0f;
        FreeRun = 0;
        Arrow.SetActive(false);
        if (PlayerPrefs.GetInt("Resume") == 1)
        {
            AdsButton.SetActive(false);
            AdsButtonReplacement.SetActive(true);
            ResumeButton.SetActive(false);
            ResumeButtonReplacement.SetActive(true);
        }


        string gameID= "";

        if (Application.platform == RuntimePlatform.IPhonePlayer){
            gameID = "YOUR_IOS_GAME_ID";
        }else {
            gameID = "YOUR_ANDROID_GAME_ID";
        }
        Advertisement.Initialize (gameID, false);


    }

    // Update is called once per frame
    void Update()
    {
        // MenoMoney is read from storage again each frame, so Continua checks the current total.
        MenoMoney = PlayerPrefs.GetInt("Money");
        PlayerPrefs.SetInt("Money", MenoMoney);
    }



   

    public void Ricomincia()
    {
        SceneManager.LoadScene(0);
        FreeRun = 0; 
    }


    public void Continua()
    {
        // A finished ad gives a continue without paying. Otherwise the 90-coin cost is checked: a
        // stored 120 leaves 30, and with less than 90 no scene loads.
        if (FreeRun == 1)
        {
            SceneManager.LoadScene(1);
            PlayerPrefs.SetInt("Resume", 1); 
        }else if (MenoMoney >= 90)
        {
            PlayerPrefs.SetInt("Resume", 1);
            MenoMoney -= 90;
            PlayerPrefs.SetInt("Money", MenoMoney);
            SceneManager.LoadScene(1);
        }
        FreeRun = 0;
    }

  

    public void ContinuaADS()
    {
        // Once an ad has earned a free continue, no further ad is offered.
        if (FreeRun != 1)
        {
            ShowRewardedAd();

        }
     
    }

    public void ShowRewardedAd()
    {
        if (Advertisement.IsReady("rewardedVideoZone"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideoZone", options);
        }
    }

    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            // Only a finished ad grants the free continue and hides the Money object and ad
            // button. A skipped or failed ad changes nothing.
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                FreeRun = 1;
                Arrow.SetActive(true);
                Arrow.gameObject.GetComponent<Animator>().SetTrigger("start");
                Destroy(Money.gameObject);
                AdsButton.SetActive(false);
                AdsButtonReplacement.SetActive(true);
                break; 
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }



    
}
