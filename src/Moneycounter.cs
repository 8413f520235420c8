using UnityEngine;
using UnityEngine.UI;

public class Moneycounter : MonoBehaviour {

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
    void Update () {
        // Saves the previous frame's count as Soldi before reading the new one, so Soldi lags one
        // frame.
        PlayerPrefs.SetInt("Soldi", Count);
        Count = PlayerPrefs.GetInt("MONEY_NUOVO");
        text.text =  "" + Count;
      
    }

}
