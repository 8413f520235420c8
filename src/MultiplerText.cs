using UnityEngine;
using UnityEngine.UI;

public class MultiplerText : MonoBehaviour
{

    AnotherScript anotherScript;
    public static int Count;
    Text text;


  
    // Use this for initialization
    void start()
    {
      

    }

    void Awake()
    {
        text = GetComponent<Text>();
    }
        // Update is called once per frame
        void Update()
         {
            // Reads the multiplier saved by MONEY_ADD_MULTIPLER, shown for example as X 3.
            Count = PlayerPrefs.GetInt("Multipler");
            text.text = "X " + Count;


        }
    
}
