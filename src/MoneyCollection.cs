/*
 * At scene start, adds the stored "Soldi" amount into the stored "Money" total, then shows that
 * total in the attached Text every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoneyCollection : MonoBehaviour {

    public static int Money;
    public static int Soldi;
    public static int SoldiPP;
    Text text;


    // Use this for initialization
    void Start () {
        PlayerPrefs.Save();
        Money = PlayerPrefs.GetInt("Money");
        Money += PlayerPrefs.GetInt("Soldi");
        PlayerPrefs.SetInt("Money", Money);




    }




    void Awake()
    {
        text = GetComponent<Text>();
    }

    // Update is called once per frame
    void Update () {
        Soldi = PlayerPrefs.GetInt("Money");
        text.text =  "" + Soldi;
    }
}
