using UnityEngine;

public class RoadLite : MonoBehaviour {
    public static int Speed;
    float Xdist;
	// Use this for initialization
	void Start () {
        Speed = PlayerPrefs.GetInt("Velocità");

        // The lane factor is fixed once at Start. At x -1 it is 1; at x 4 it is 0.5, which doubles
        // the speed.
        Xdist = (-transform.position.x + 9) / 10;

    }
	
	// Update is called once per frame
	void Update () {
        
    
                               //DIFFERENZA DI SPEEDNEL MIDDLE ROAD E LE ALTRE STRADE
                 transform.localPosition -= new Vector3(0, 0, CharacterController.Speed / Xdist * Time.deltaTime);
        // Pieces are removed past z -100.
        if (transform.position.z <= -100)
        {
            Destroy(gameObject);

        }



    }
}
