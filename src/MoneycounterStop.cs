using UnityEngine;
using UnityEngine.UI; 

public class MoneycounterStop : MonoBehaviour {

    public GameObject PG; 
    public static int Count;
    public static int Count2;
    Text text;



    // Use this for initialization
    void Start () {

	}

    void Awake()
    {
        text = GetComponent<Text>();
    }
    // Update is called once per frame
    void Update()
    {
        // Like Moneycounter, but reads MONEY_STOP; Soldi gets the value one frame late.
        PlayerPrefs.SetInt("Soldi", Count);
        Count = PlayerPrefs.GetInt("MONEY_STOP");
        text.text = "" + Count;
    }
}
