/*
 * Runs the menu. Start forces full screen and clears the Resume flag so the next PCmovimento run
 * starts fresh, and button handlers open scene 3 or sign in to the platform social service.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LoadMArket : MonoBehaviour {
    bool IsConnectedToGoogleServices;
    // Use this for initialization
    void Start () {
        Screen.fullScreen = true;



        PlayerPrefs.SetInt("Resume", 0);


    }

    // Update is called once per frame
    void Update () {

    }
	
	public void open_market () {

        SceneManager.LoadScene(3);

    }

    public bool ConnectToGoogleServices()
    {
        if (!IsConnectedToGoogleServices)
        {
            Social.localUser.Authenticate(success =>
            {
                IsConnectedToGoogleServices = success;
            });
        }

        // Returns the flag as it stands at the time of the call; the sign-in callback sets it only
        // when authentication reports back.
        return IsConnectedToGoogleServices;
    }


    public void Missions()
    {
    }
}
