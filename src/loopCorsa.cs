/*
 * Spawns the scrolling course ahead of the player on countdown timers that Update lowers by frame
 * time. The road timer places either a new road piece or, one time in five, a pooled road2 piece.
 * It then resets to that piece's length divided by CharacterController.Speed, so pieces follow end
 * to end at any speed. Four obstacle timers each place their own prefab far ahead at a random
 * height and yaw. Each then restarts at a random whole number of seconds.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class loopCorsa : MonoBehaviour
{
    /// <summary>
    /// Holds pooledAmount inactive road2 copies made in Start; a copy is reused only while it is
    /// inactive.
    /// </summary>
    List<GameObject> ilands;
    public int pooledAmount = 10;
    public GameObject road;
    public GameObject road2;

    float Lenght_road1 = 16f;
    float Lenght_road2 = 60f;

    int WichRoad;
    float spawnTimer;
    float spawnTimer2;
    float spawnTimer3;
    float spawnTimer4;
    float spawnTimer5;



    public GameObject obstacle;
    public GameObject obstacle2;
    public GameObject obstacle3;
    public GameObject obstacle4;
    // Start is called before the first frame update
    void Start()
    {

        spawnTimer = 0.5f;
        spawnTimer2 = 1.5f;
        spawnTimer3 = Random.Range(3f, 5f);
        spawnTimer4 = Random.Range(1, 5f);
        spawnTimer5 = Random.Range(0f, 10f);


        ilands = new List<GameObject>();
        for (int i = 0; i < pooledAmount; i++)
        {
            GameObject ifroad = Instantiate(road2);
            ifroad.SetActive(false);
            ilands.Add(ifroad);
        }

    }
    // Update is called once per frame
    void Update()
    {
        spawnTimer5 -= Time.deltaTime;
        spawnTimer4 -= Time.deltaTime;
        spawnTimer3 -= Time.deltaTime;
        spawnTimer2 -= Time.deltaTime;
        spawnTimer -= Time.deltaTime;
      
        if (spawnTimer <= 0)
        {

           
            // The int range 3 to 7 excludes its upper bound's successor, so 7 comes up with a
            // chance of 1 in 5.
            WichRoad = Random.Range(3, 8);
            if (WichRoad != 7)
            {
                Instantiate(road, new Vector3(0, Random.Range(-1.7f, 0f), 58), Quaternion.Euler(180, Random.Range(0, 360), 0));
                // Example: a Speed of 8 gives 16 / 8 = 2 s before the next piece.
                spawnTimer = Lenght_road1 / CharacterController.Speed;

            } else
            {
                // If every pooled copy is active, no piece is placed, but the timer still resets.
                for (int i = 0; i < ilands.Count; i++)
                {
                    if (ilands[i].activeInHierarchy == false)
                    {
                        ilands[i].transform.position = new Vector3(0, Random.Range(-7, -2), 82);
                        ilands[i].transform.rotation = Quaternion.Euler(0, 0, 0);
                        ilands[i].SetActive(true);
                        break;
                    }

                }
                // The longer 60 unit piece waits 7.5 s at a Speed of 8.
                spawnTimer = Lenght_road2 / CharacterController.Speed;
            }
           
          


             
        }
        if (spawnTimer2 <= 0)
        {

            Instantiate(obstacle, new Vector3(-25.5f, Random.Range(-18f, 0.5f), 250), Quaternion.Euler(0, Random.Range(0, 180), 0));
            // This is an int range, so the wait is 6 to 15 s.
            spawnTimer2 = Random.Range(6, 16);
        }
        if (spawnTimer3 <= 0)
        {
            Instantiate(obstacle3, new Vector3(Random.Range(-45, -80), Random.Range(-15, 7), 231), Quaternion.Euler(0, Random.Range(0, 180), 0));
            spawnTimer3 = Random.Range(7, 16);
        }  
        if (spawnTimer4 <= 0)
        {
            Instantiate(obstacle2, new Vector3(Random.Range(-100, -165), Random.Range(-20, 3), 275), Quaternion.Euler(180f, Random.Range(0, 180), 0));
            spawnTimer4 = Random.Range(4, 14);
        }
        if (spawnTimer5 <= 0)
        {
            Instantiate(obstacle4, new Vector3(Random.Range(-180, -250), Random.Range(-20, 3), 380), Quaternion.Euler(0, Random.Range(0, 180), 0));
            spawnTimer5 = Random.Range(15, 20);
        }

    }


}
