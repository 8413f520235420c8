using UnityEngine;

public class PauseDestroy : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Any held pointer anywhere removes this object, whatever it touches.
        if (Input.GetMouseButton(0))
        {
            Destroy(gameObject);
         

        }

    }
}
