using UnityEngine;

public class PLANT_ON : MonoBehaviour {
    int random;
	// Use this for initialization
	void Start () {
        // With ints the upper bound is excluded, so this returns 1 or 2 and half the instances
        // remove themselves.
        random = Random.Range(1,3);

     


        if (random == 2)
        {

            Destroy(this.gameObject);
        }
    }
	
	// Update is called once per frame
	void Update () {
        
	}

    
}
