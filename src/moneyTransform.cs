/*
 * On Start, spawns one Money copy with an even chance, placed 7 units above this object and 7
 * behind it on z.
 */
using UnityEngine;

public class moneyTransform : MonoBehaviour
{
    private int RandomTimer;
    private int RandomMagnet;
    public GameObject Magnet;
    public GameObject Money;
    private bool MoneySpawn;
    // Start is called before the first frame update
    void Start()
    {
        // Random.Range(1, 3) on ints returns 1 or 2.
        RandomTimer = Random.Range(1, 3);
        RandomMagnet = Random.Range(0, 16);

    
       

        if (RandomTimer == 1)
        {

            Instantiate(Money, new Vector3(transform.position.x, transform.position.y + 7, transform.position.z - 7), Quaternion.Euler(180, 180, 0));
            MoneySpawn = true;


        }
    }

    void Update()
    {

    }
}
