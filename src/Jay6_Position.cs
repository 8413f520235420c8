/*
 * Shows whether the Jayne character is bought while its carousel panel is centred. On each frame
 * at world x 0, it writes slot 6 to JAYPOS for the shop's BUY. From the re-read JAY_JAYNE_BUY
 * flag, it places the markers or moves the lock to (125, -500) and the price marker to (125,
 * -331).
 */
using UnityEngine;

public class Jay6_Position : MonoBehaviour
{

    public static int JAYPOS;
    public GameObject locked;
    public GameObject Moneylocked;
    public static int JAY_JAYNE_BUY;


    void Start()
    {

    }

    void Update()
    {

        JAY_JAYNE_BUY = PlayerPrefs.GetInt("JAY_JAYNE_BUY");

        if (transform.position.x == 0)
        {
            JAYPOS = 6;
            PlayerPrefs.SetInt("JAYPOS", JAYPOS);

            if (JAY_JAYNE_BUY <= 0)
            {
                locked.transform.localPosition = new Vector3(200f, -191f, 0);
                Moneylocked.transform.localPosition = new Vector3(0, 94, 0);
            }
            else
            {
                locked.transform.localPosition = new Vector3(125, -500, 0);
                Moneylocked.transform.localPosition = new Vector3(125, -331, 0);
            }

        }
    }




}
