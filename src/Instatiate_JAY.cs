/*
 * Spawns the chosen character once at scene start. Start reads the saved JAYSELECT value,
 * instantiates the matching prefab field (0 gives JAY1, and 2 through 6 give JAY2 through JAY6)
 * and moves the copy to SpawnPoint's position. A value with no matching branch spawns nothing.
 */
using UnityEngine;

public class Instatiate_JAY : MonoBehaviour
{
    public GameObject JAY1;
    public GameObject JAY2;
    public GameObject JAY3;
    public GameObject JAY4;
    public GameObject JAY5;
    public GameObject JAY6;


   public static int JAY_select;
   
    public Transform SpawnPoint;
    // Start is called before the first frame update
    void Start()
    {
        JAY_select = PlayerPrefs.GetInt("JAYSELECT");
       // The spawn position is read once, so moving SpawnPoint afterwards does not move the
       // spawned character.
       Vector3 SpawnPos = SpawnPoint.position;


        if (JAY_select==0)
        {
            GameObject Jay = Instantiate(JAY1);

            Jay.transform.position = SpawnPos;
        }

        if(JAY_select==2)
        {
            GameObject Jay = Instantiate(JAY2);

            Jay.transform.position = SpawnPos;

        }
        if(JAY_select==3)
        {
            GameObject Jay = Instantiate(JAY3);

            Jay.transform.position = SpawnPos;

        }
        if(JAY_select==4)
        {
            GameObject Jay = Instantiate(JAY4);

            Jay.transform.position = SpawnPos;

        }
        if(JAY_select==5)
        {
            GameObject Jay = Instantiate(JAY5);

            Jay.transform.position = SpawnPos;

        }
        if(JAY_select==6)
        {
            GameObject Jay = Instantiate(JAY6);

            Jay.transform.position = SpawnPos;

        }


    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
