/*
 * Counts Money-tagged trigger entries in static fields and copies the count to PlayerPrefs under
 * "MONEY_NUOVO" every frame. At fixed counts it raises the stored "Multipler" value and speeds up
 * game time.
 */
using UnityEngine;

public class MONEY_ADD_MULTIPLER : MonoBehaviour {

    public static int moneycount;
    public static int Multipler;
    /// <summary>
    /// Change flips at each step, so each step needs the one before it: 5 needs true, 10 false, 20
    /// true, 30 false and 40 true.
    /// </summary>
    bool Change = true; 

    // Use this for initialization
    void Awake () {
        // Static fields outlive the scene, so Awake resets them and stores the starting values
        // before any Start or Update in the scene reads them.
        Change = true;
     Multipler = 1;
    moneycount = 0;
        PlayerPrefs.SetInt("Multipler", Multipler);
        PlayerPrefs.SetInt("MONEY_NUOVO", moneycount);



    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals("Money"))
        {
            moneycount += 1; 
           
        }

    }

    // Update is called once per frame
    void Update () {
        
        PlayerPrefs.SetInt("MONEY_NUOVO", moneycount);


        if (moneycount == 5 && Change == true)
        {
            Multipler = 2;
            PlayerPrefs.SetInt("Multipler", Multipler);
            Time.timeScale = 1.12f; 
            Change = false; 
        }
        if (moneycount == 10 && Change == false)
        {
            Multipler = 3;
            PlayerPrefs.SetInt("Multipler", Multipler);
            Time.timeScale = 1.16f; 
            Change = true; 
        }

        if (moneycount == 20 && Change == true)
        {
            Multipler = 4;
            PlayerPrefs.SetInt("Multipler", Multipler);
            Time.timeScale = 1.2f; 
            Change = false; 
        }

        if (moneycount == 30 && Change == false)
        {
            Multipler = 5;
            PlayerPrefs.SetInt("Multipler", Multipler);
            Change = true;
            Time.timeScale = 1.24f; 
        }

        if (moneycount == 40 && Change == true)
        {
            Multipler = 6;
            PlayerPrefs.SetInt("Multipler", Multipler);
            Time.timeScale = 1.27f;
        }


        





    }
}
