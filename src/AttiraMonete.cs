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
        MagnetOnPg = PlayerPrefs.GetInt("Magnet"); 
        // Looked up every frame; throws if no object is tagged Player.
        PlayerPos = GameObject.FindWithTag("Player").transform.position;
        // Pulls only after this coin has touched a Magnet trigger and the saved magnet flag is 1.
        if (Collis == true && MagnetOnPg == 1)
        {
            // timeC grows from the start of the pull, so the pull gets faster over time; 0.5 s in,
            // a step is 0.4 * 1.5 units a frame at 60 fps. y and z move separately, each step at
            // most the distance left, so the coin homes in without passing the player.
            timeC += 3f * Time.deltaTime; 
            float step = 0.4f * timeC * 60f * Time.deltaTime;
            if (transform.position.y < PlayerPos.y)
            {
                transform.position += new Vector3(0, Mathf.Min(step, PlayerPos.y - transform.position.y), 0);
            }
            else
            {
                transform.position -= new Vector3(0, Mathf.Min(step, transform.position.y - PlayerPos.y), 0);
            }

            if (transform.position.z < PlayerPos.z)
            {
                transform.position += new Vector3(0, 0, Mathf.Min(step, PlayerPos.z - transform.position.z));
            }
            else
            {
                transform.position -= new Vector3(0, 0, Mathf.Min(step, transform.position.z - PlayerPos.z)); 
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
