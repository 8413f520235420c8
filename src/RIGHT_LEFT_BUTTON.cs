/*
 * Carousel of six character panels. The left and right buttons shift all six by 25 units along
 * world x and track the step in INTERNAL_POSITION, kept between 0 and 5. Whichever panel lands at
 * x 0 is picked up by its Jay*_Position script, which records JAYPOS and places the lock markers.
 * Each step first moves the shared price, selected and lock markers to fixed spots so the new
 * panel sets them afresh.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class RIGHT_LEFT_BUTTON : MonoBehaviour
{
    /// <summary>
    /// Counts steps to the right from the start; it is a float but only ever changes by whole
    /// steps.
    /// </summary>
    float INTERNAL_POSITION;
    public GameObject Money1;
    public GameObject Money2;
    public GameObject Money3;
    public GameObject Selected;
    public GameObject Locked;

    public GameObject BUY_Player;
    public GameObject BUY_Player2;
    public GameObject BUY_Player3;
    public GameObject BUY_Player4;
    public GameObject BUY_Player5;
    public GameObject BUY_Player6;


void Start()
    {
        INTERNAL_POSITION = 0;
    }

    void Update()
    {       
     
    }

    public void esc()
    {
        SceneManager.LoadScene(0);
    }

    public void button_left()
    {
        // The guard at 0 stops the strip from passing its first panel. Example: after three right
        // presses and one left, the panels sit 50 units left of where they started.
        if (INTERNAL_POSITION > 0)
        {
            BUY_Player.transform.position += new Vector3(25, 0, 0);
            BUY_Player2.transform.position += new Vector3(25, 0, 0);
            BUY_Player3.transform.position += new Vector3(25, 0, 0);
            BUY_Player4.transform.position += new Vector3(25, 0, 0);
            BUY_Player5.transform.position += new Vector3(25, 0, 0);
            BUY_Player6.transform.position += new Vector3(25, 0, 0);

            INTERNAL_POSITION--;
          
            Money1.transform.localPosition = new Vector3(125, -400, 0);
            Money2.transform.localPosition = new Vector3(125, -400, 0);
            Money3.transform.localPosition = new Vector3(125, -400, 0);
            Selected.transform.localPosition = new Vector3(125, -400, 0);
            Locked.transform.localPosition = new Vector3(125, -500, 0);
        }
           
     }

    public void button_right()
    {
        if (INTERNAL_POSITION < 5)
        {
            BUY_Player.transform.position -= new Vector3(25, 0, 0);
            BUY_Player2.transform.position -= new Vector3(25, 0, 0);
            BUY_Player3.transform.position -= new Vector3(25, 0, 0);
            BUY_Player4.transform.position -= new Vector3(25, 0, 0);
            BUY_Player5.transform.position -= new Vector3(25, 0, 0);
            BUY_Player6.transform.position -= new Vector3(25, 0, 0);

            INTERNAL_POSITION++;

            Money1.transform.localPosition = new Vector3(125, -400, 0);
            Money2.transform.localPosition = new Vector3(125, -400, 0);
            Money3.transform.localPosition = new Vector3(125, -400, 0);
                      
            Locked.transform.localPosition = new Vector3(125, -500, 0);
            Selected.transform.localPosition = new Vector3(125, -400, 0);
        }
    }

}
