/*
 * Counts how often a Player-tagged collider enters this object's trigger and turns that count into
 * a multiplier from 1 to 6. Only the starting value of 1 is written to PlayerPrefs.
 */
using UnityEngine;

public class AnotherScript : MonoBehaviour {
    public int moneycount;
    public int Multipler; 




    void Start()
    {
        Multipler = 1; 
        moneycount = 0;
        PlayerPrefs.SetInt("Multipler", Multipler);
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals("Player"))
        {
            moneycount += 1; 
        }

       
    }


    // Update is called once per frame
    void Update () {

        // The checks run in rising order, so the last one that passes wins: a count of 20 passes 5
        // and 15, leaving 3.
        if (moneycount >= 5)
        {
            Multipler = 2; 
        }

        if (moneycount >= 15)
        {
            Multipler = 3;
        }

        if (moneycount >= 25)
        {
            Multipler = 4;
        }

        if (moneycount >= 35)
        {
            Multipler = 5;
        }

        if (moneycount >= 50)
        {
            Multipler = 6;
        }
    }
}
