/*
 * Scrolls one road piece toward negative z at a shared static Speed and destroys it past z -30. A
 * player landing on a piece gives that piece 2 units of boost energy. Holding the pointer spends
 * 1.2 per second at Speed 17, so the boost lasts about 1.6 seconds.
 */
using UnityEngine;

public class Road : MonoBehaviour {

    float MoveTimer;
    public static int Speed;
    static float timeSpeed;

    void Start()
    {
        // Speed is static, so each new piece's Start resets it to 15 for all pieces.
        Speed = 15;
    }
    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag.Equals("Player"))
        {
            MoveTimer = 2;

        }

    }


    void Update()
    {
        PlayerPrefs.SetInt("Velocità", Speed);


        // timeSpeed, shared by every piece, is when the boost ends: 0.3 seconds after the last held
        // frame.
        if (Time.time >= timeSpeed)
        {
            Speed = 15;

        }



        if (MoveTimer >= 0.1)
        {
            if (Input.GetMouseButton(0))
            {
                Speed = 17;



                MoveTimer -= 1.2f * Time.deltaTime;
                timeSpeed = Time.time + 0.3f;

            }
        }









        transform.localPosition -= new Vector3(0, 0, Speed * Time.deltaTime);
        if (transform.position.z <= -30)
        {
            Destroy(gameObject);

        }



    }
}
