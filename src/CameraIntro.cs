using UnityEngine;

public class CameraIntro : MonoBehaviour
{
    public float speed=2f;
    public float radius = 2f;
    private float theta;
    // Start is called before the first frame update
    private void Start()
    {

    }

    // Update is called once per frame
    private void Update()
    {
        // Speed is scaled by 0.01, so the default 2 turns 0.02 radians per second.
        theta += speed*0.01f * Time.deltaTime;

        float x = radius * Mathf.Cos(theta);
        float z = radius * Mathf.Sin(theta);

        // Circles the parent in its local XZ plane at the given radius.
        transform.localPosition = new Vector3(x, 0, z);
    }

    
}
