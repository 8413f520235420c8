using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;


/// <summary>
/// Empty behaviour; attaching it to a GameObject adds no logic.
/// </summary>
public class full_script : MonoBehaviour {

   

    // Use this for initialization
    void Start () {

    
     }
	
	// Update is called once per frame
	void Update () {
	
	}
}
