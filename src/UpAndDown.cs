/*
 * Gives a platform a random vertical motion. A Start roll of 13 or 14 sets it moving down. A roll
 * of 0 to 3 sets it moving up at 3 or 4 units per second. A roll of 4 to 12 leaves it still. Once
 * it is moving, it turns around at local y 4 and -1.
 */
using UnityEngine;

public class UpAndDown : MonoBehaviour
{
    private int UDyes;
    private int Up;
    private int Down;
    // Start is called before the first frame update
    void Start()
    {
        UDyes = Random.Range(0, 15);
    }

    // Update is called once per frame
    void Update()
    {
        if (UDyes >= 13) { Down = 1; }
        if (UDyes <= 3) { Up = 1; }

        if (Up == 1){
            transform.position += new Vector3(0, Random.Range(3, 5), 0) * Time.deltaTime;
        }
        if (Down == 1)
        {
            transform.position += new Vector3(0, Random.Range(-3, -5), 0) * Time.deltaTime;
        }

        if (transform.localPosition.y >= 4)
        {
            Up = 0;
            Down = 1;
            UDyes = 5;
           
        }
        if (transform.localPosition.y <= -1)
        {
            Up = 1;
            Down = 0;
            UDyes = 5;
           
        }
    }
}
