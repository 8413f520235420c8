using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadMMO : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Public so a UI button can load the scene at build index 1.
    /// </summary>
    public void open_GAME()
    {
        SceneManager.LoadScene(1);

    }
}
