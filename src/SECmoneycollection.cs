using UnityEngine;
using UnityEngine.UI;

public class SECmoneycollection : MonoBehaviour {

    public static int Money;

    // Use this for initialization
    void Start () {

      
    }

    Text text;

    void Awake()
    {
        text = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update () {
        if (Input.GetKeyDown("k"))
        {
            // Pressing K overwrites the saved balance with 3000.
            PlayerPrefs.SetInt("Money", 3000);
        }
           
        // Re-read every frame so the label follows purchases made by other scripts.
        Money = PlayerPrefs.GetInt("Money");
        text.text = "" + Money;

    }
}
