/*
 * While centred at world x 0, records slot 0 in JAYPOS, which no purchase branch buys.
 */
using UnityEngine;

public class Jay_Position : MonoBehaviour
{
    public static int JAYPOS;

    void Start()
    {
    }

    void Update()
    {
        if (transform.position.x == 0)
        {
            JAYPOS = 0;
            PlayerPrefs.SetInt("JAYPOS", JAYPOS);
        }
    }




}
