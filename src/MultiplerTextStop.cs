using UnityEngine;
using UnityEngine.UI;

public class MultiplerTextStop : MonoBehaviour {

    AnotherScriptStop anotherScript;
    public static int Count;
    Text text;



    // Use this for initialization
    void Start () {
        // Freezes game time while this label is active; Update still runs.
        Time.timeScale = 0.0f;
    }

    void Awake()
    {
        text = GetComponent<Text>();
    }
    // Update is called once per frame
    void Update()
    {
        Count = PlayerPrefs.GetInt("Multipler_STOP");
        text.text = "X " + Count;
    }
}
