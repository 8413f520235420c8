/*
 * Lets the player pick a character by list position. Update copies the purchase flags and the
 * current position JAYPOS from PlayerPrefs every frame. The public Select method then writes that
 * position to the JAYSELECT preference. Position 0 needs no purchase. Positions 2 to 6 each need
 * their own flag at 1 or more: 2 red, 3 yellow, 4 goku, 5 heis, 6 jayne. Any other position, or
 * one not bought, leaves JAYSELECT and the marker unchanged.
 */
using UnityEngine;

public class Select_Button : MonoBehaviour
{


    public GameObject selected;
    /// <summary>
    /// A value of 1 or more marks that character as bought.
    /// </summary>
    public static int JAY_JAYNE_BUY;
    public static int JAY_HEIS_BUY;
    public static int JAY_GOKU_BUY;
    public static int JAY_YELLOW_BUY;
    public static int JAY_RED_BUY;
    public static int JAY_SELECT;
    public static int JAYPOS;


    void Awake()
    {

    }

    // Update is called once per frame
    void Update()
    {

        JAY_JAYNE_BUY = PlayerPrefs.GetInt("JAY_JAYNE_BUY");
        JAY_HEIS_BUY = PlayerPrefs.GetInt("JAY_HEIS_BUY");
        JAY_GOKU_BUY = PlayerPrefs.GetInt("JAY_GOKU_BUY");
        JAY_YELLOW_BUY = PlayerPrefs.GetInt("JAY_YELLOW_BUY");
        JAY_RED_BUY = PlayerPrefs.GetInt("JAY_RED_BUY");
        JAYPOS = PlayerPrefs.GetInt("JAYPOS");


    }
    public void Select()
    {


        if (JAYPOS == 0)
        {

            JAY_SELECT = 0;


            PlayerPrefs.SetInt("JAYSELECT", JAY_SELECT);
            // Each accepted choice moves the selected marker to the same local position.
            selected.transform.localPosition = new Vector3(210, -180, 0);

        }
        if (JAYPOS == 2 && JAY_RED_BUY >= 1)
        {

            JAY_SELECT = 2;


            PlayerPrefs.SetInt("JAYSELECT", JAY_SELECT);
            selected.transform.localPosition = new Vector3(210, -180, 0);

        }
        if (JAYPOS == 3 && JAY_YELLOW_BUY >= 1)
        {

            JAY_SELECT = 3;


            PlayerPrefs.SetInt("JAYSELECT", JAY_SELECT);
            selected.transform.localPosition = new Vector3(210, -180, 0);

        }
        if (JAYPOS == 4 && JAY_GOKU_BUY >= 1)
        {

            JAY_SELECT = 4;


            PlayerPrefs.SetInt("JAYSELECT", JAY_SELECT);
            selected.transform.localPosition = new Vector3(210, -180, 0);

        }
        if (JAYPOS == 5 && JAY_HEIS_BUY >= 1)
        {

            JAY_SELECT = 5;


            PlayerPrefs.SetInt("JAYSELECT", JAY_SELECT);
            selected.transform.localPosition = new Vector3(210, -180, 0);

        }
        if (JAYPOS == 6 && JAY_JAYNE_BUY >= 1)
        {

            JAY_SELECT = 6;


            PlayerPrefs.SetInt("JAYSELECT", JAY_SELECT);
            selected.transform.localPosition = new Vector3(210, -180, 0);

        }
    }
}
