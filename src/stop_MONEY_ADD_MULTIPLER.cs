/*
 * Counts Money pickups during a run, starting from the saved Soldi total. Every frame it copies
 * the count and the multiplier to the MONEY_STOP and Multipler_STOP preferences, where the player
 * script reads the multiplier.
 */
using UnityEngine;

public class stop_MONEY_ADD_MULTIPLER : MonoBehaviour
{
    public static int moneycount;
    public static int Multipler;


    void Awake()
    {
        moneycount = PlayerPrefs.GetInt("Soldi");
        Multipler = PlayerPrefs.GetInt("Multipler");
        PlayerPrefs.SetInt("Multipler_STOP", Multipler);
        PlayerPrefs.SetInt("MONEY_STOP", moneycount);

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals("Money"))
        {
            moneycount++;





        }
      
    }

    void Update()
    {

        PlayerPrefs.SetInt("Multipler_STOP", Multipler);
        PlayerPrefs.SetInt("MONEY_STOP", moneycount);

        // Thresholds are checked in rising order, so the highest one reached wins: 30 coins give
        // multiplier 4 and time scale 1.15. Below 5 coins, both keep their earlier values.
        if (moneycount >= 5) { Multipler = 2; Time.timeScale = 1.08f; }
        if (moneycount >= 15) { Multipler = 3; Time.timeScale = 1.12f; }
        if (moneycount >= 25) { Multipler = 4; Time.timeScale = 1.15f; }
        if (moneycount >= 35) { Multipler = 5; Time.timeScale = 1.22f; }
        if (moneycount >= 50) { Multipler = 6; Time.timeScale = 1.27f; }
    }
}
