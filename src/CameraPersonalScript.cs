/*
 * Each frame, puts the camera at x 17 and z -9, 3 units above the player's current height, and
 * turns it to face the player.
 */
using UnityEngine;

public class CameraPersonalScript : MonoBehaviour {

    public Transform target;
    public GameObject Player;
    public static int Yposition;
    float position2; 

    // Use this for initialization
    void Start () {
        Player = GameObject.FindWithTag("Player");
        target = GameObject.FindWithTag("Player").transform; 

    }
	
	// Update is called once per frame
	void Update () {
        position2 = Player.transform.position.y; 

        transform.position = new Vector3(17f, position2 + 3f, -9);
        transform.LookAt(target);
    }
}
