/*
 * Power-up that slides toward negative z at the stored "Velocità" speed until the player touches
 * it. It then follows the player at a fixed offset for 15 seconds with the "Magnet" flag set to 1
 * in PlayerPrefs, and sets the flag back to 0 when time runs out.
 */
using UnityEngine;

public class Magnet : MonoBehaviour {
    public static int Speed;

    public Vector3 target;
    bool Idle = true;
    float timer = 15f; 
    int stat; 
    
    
    

    // Use this for initialization
    void Start () {
        Speed = PlayerPrefs.GetInt("Velocità");
        target = new Vector3(1,1,1); 
    }
	
    

    // Update is called once per frame
    void Update () {
        // Objects that pass z -100 are removed.
        if (transform.position.z <= -100f)
        {
            Destroy(gameObject); 
        }
        if (Idle == false)
        {
            PlayerPrefs.SetInt("Magnet", 1); 
            transform.position = GameObject.FindWithTag("Player").transform.position + target; 
            timer -= Time.deltaTime; 
        }   
		else
        {
            transform.position -= new Vector3(0, 0, Speed * Time.deltaTime); 
        }
        if (timer <= 0)
        {
            Destroy(gameObject); 
            PlayerPrefs.SetInt("Magnet", 0); 
        }
	}

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals("Player") && Idle == true)
        {
            Idle = false; 
            

        }
    }

    




}
