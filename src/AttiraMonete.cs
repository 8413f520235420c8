using UnityEngine;

public class AttiraMonete : MonoBehaviour {

    public Vector3 PlayerPos; 
    bool Collis; 
    float timeC; 
    int MagnetOnPg; 

    // Use this for initialization
    void Start () {
	
	}
	
	
	// Update is called once per frame
	void Update () {
        // timeC keeps growing from the start, so the pull gets faster over time; after 2 s each
        // step is 0.4 * 6 = 2.4 units.
        timeC += 3f * Time.deltaTime; 
        MagnetOnPg = PlayerPrefs.GetInt("Magnet"); 
        // Looked up every frame; throws if no object is tagged Player.
        PlayerPos = GameObject.FindWithTag("Player").transform.position;
        // Pulls only after this coin has touched a Magnet trigger and the saved magnet flag is 1.
        if (Collis == true && MagnetOnPg == 1)
        {
            // y and z move separately by a fixed step, so a large step can overshoot and reverse.
            if (transform.position.y < PlayerPos.y)
            {
                transform.position += new Vector3(0, 0.4f, 0) * timeC;
            }
            else
            {
                transform.position -= new Vector3(0, 0.4f, 0) * timeC;
            }

            if (transform.position.z < PlayerPos.z)
            {
                transform.position += new Vector3(0, 0, 0.4f) * timeC;
            }
            else
            {
                transform.position -= new Vector3(0, 0, 0.4f) * timeC; 
            }



        }
	}

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals("Magnet"))
        {
            Collis = true; 
        }
    }
}
