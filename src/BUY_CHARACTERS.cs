/*
 * Runs a character shop. Update copies the balance, the carousel slot and each character's bought
 * flag from PlayerPrefs every frame. BUY, wired to a button, spends from that copy and writes both
 * the new flag and the new balance back. The Jay*_Position scripts write the slot to PlayerPrefs
 * while their panel is centred, so BUY acts on whichever panel was centred during the last Update.
 */
using UnityEngine;

public class BUY_CHARACTERS : MonoBehaviour

{
    public static int Soldi;

    public static int JAY_RED_BUY;
    public static int JAY_YELLOW_BUY;
    public static int JAY_GOKU_BUY;
    public static int JAY_HEIS_BUY;
    public static int JAY_JAYNE_BUY;

    public static int JAYPOS;

    void Start()
    {
        
    }

    /// <summary>
    /// BUY uses the balance, slot and bought flags read on the last frame.
    /// </summary>
    void Update()
    {
        Soldi = PlayerPrefs.GetInt("Money");

        JAYPOS = PlayerPrefs.GetInt("JAYPOS");
        // A flag of 0 or less counts as not bought, and an unset key reads as 0.
        JAY_RED_BUY = PlayerPrefs.GetInt("JAY_RED_BUY");
        JAY_YELLOW_BUY = PlayerPrefs.GetInt("JAY_YELLOW_BUY");
        JAY_GOKU_BUY = PlayerPrefs.GetInt("JAY_GOKU_BUY");
        JAY_HEIS_BUY = PlayerPrefs.GetInt("JAY_HEIS_BUY");
        JAY_JAYNE_BUY = PlayerPrefs.GetInt("JAY_JAYNE_BUY");

        
    }
    
    public void BUY()
    {
   
      // Each branch needs a different JAYPOS, so one call buys at most one character, and slot 0
      // matches none. Example: a balance of 1000 on slot 4 with Goku unbought leaves 100 saved
      // under Money.
      if (JAYPOS==2 && Soldi >= 600 && JAY_RED_BUY <= 0)
      {
            
            JAY_RED_BUY = 1;            
            PlayerPrefs.SetInt("JAY_RED_BUY", JAY_RED_BUY);
            Soldi -= 600;
            PlayerPrefs.SetInt("Money", Soldi); 

        }

      if (JAYPOS == 3 && Soldi >= 600 && JAY_YELLOW_BUY <= 0)
      {

            JAY_YELLOW_BUY =1;
            PlayerPrefs.SetInt("JAY_YELLOW_BUY", JAY_YELLOW_BUY);
            Soldi -= 600;
            PlayerPrefs.SetInt("Money", Soldi);

        }

        if (JAYPOS == 4 && Soldi >= 900 && JAY_GOKU_BUY <= 0)
        {

            JAY_GOKU_BUY = 1;
            PlayerPrefs.SetInt("JAY_GOKU_BUY", JAY_GOKU_BUY);
            Soldi -= 900;
            PlayerPrefs.SetInt("Money", Soldi);

        }
        if (JAYPOS == 5 && Soldi >= 900 && JAY_HEIS_BUY <= 0)
        {

            JAY_HEIS_BUY = 1;
            PlayerPrefs.SetInt("JAY_HEIS_BUY", JAY_HEIS_BUY);
            Soldi -= 900;
            PlayerPrefs.SetInt("Money", Soldi);

        }

        if (JAYPOS == 6 && Soldi >= 1200 && JAY_JAYNE_BUY <= 0)
        {

            JAY_JAYNE_BUY = 1;
            PlayerPrefs.SetInt("JAY_JAYNE_BUY", JAY_JAYNE_BUY);
            Soldi -= 1200;
            PlayerPrefs.SetInt("Money", Soldi);

        }

    }





}
