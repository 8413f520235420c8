/*
 * Shows whether the Red character is bought while its carousel panel is centred. On each frame
 * that it sits at world x 0, it writes slot 2 to JAYPOS for the shop's BUY. From the JAY_RED_BUY
 * flag re-read that frame, it places the lock and price markers or moves both to one spot.
 */
using UnityEngine;

public class Jay2_Position : MonoBehaviour
{

    public static int JAYPOS;
    public GameObject locked;
    public GameObject Moneylocked;

    public static int JAY_RED_BUY;




    void Start()
    {
       
    }

    void Update()
    {

        JAY_RED_BUY = PlayerPrefs.GetInt("JAY_RED_BUY");

        if (transform.position.x==0)
        {
            JAYPOS = 2;
            PlayerPrefs.SetInt("JAYPOS", JAYPOS);


            if (JAY_RED_BUY <=0)
            {
                locked.transform.localPosition = new Vector3(200f,-191f,0);
                Moneylocked.transform.localPosition = new Vector3(0, 94, 0);
                
            }
            else
            {
                locked.transform.localPosition = new Vector3(125, -500, 0);
                Moneylocked.transform.localPosition = new Vector3(125, -500, 0);
            }

        }
    }




}
