/*
 * Removes this object when a Player-tagged object hits it in a non-trigger collision.
 */
using UnityEngine;

public class Distruggi : MonoBehaviour {


    void Start()
    {

    }

    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag.Equals("Player"))
        {

            Destroy(gameObject);
        }
    }


    void Update () {
    
	}
}
