/*
 * Starts from the stored "Soldi" count and "Multipler" value, then counts Money-tagged trigger
 * entries. It maps the count onto a multiplier with the same ladder of thresholds as
 * AnotherScript.
 */
using UnityEngine;

public class AnotherScriptStop : MonoBehaviour {
    public int moneycount;
    public int Multipler; 

    // Use this for initialization
    void Start () {
        moneycount = PlayerPrefs.GetInt("Soldi");
        // A missing key reads as 0, and Update leaves that value in place until the count reaches
        // 5.
        Multipler = PlayerPrefs.GetInt("Multipler"); 
    }




    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals("Money"))
        {
            moneycount += 1;
        }


    }
    // Update is called once per frame
    void Update()
    {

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
