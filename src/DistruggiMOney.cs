/*
 * When the Player enters its trigger, this collectable spawns the coin effect at its own position
 * and removes itself.
 */
using UnityEngine;

public class DistruggiMOney : MonoBehaviour {

    public GameObject VFX_coin; 

    // Use this for initialization
    void Start () {
	
	}


    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals("Player"))
        {
            GameObject VFX = Instantiate(VFX_coin); 
            VFX.transform.position = transform.position; 
            // The effect is a separate object, so it outlives the coin and is removed after 1.2
            // seconds.
            Destroy(VFX, 1.2f); 
            Destroy(gameObject);
        }
    }


    void Update () {
    

	}
}
