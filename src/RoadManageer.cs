using UnityEngine;

/// <summary>
/// Roads are moved and removed in CharacterController.Update, not here.
/// </summary>
public class RoadManageer : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
