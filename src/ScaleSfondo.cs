using UnityEngine;

public class ScaleSfondo : MonoBehaviour
{
    private float ScaleD;
    // Start is called before the first frame update
    void Start()
    {
        // The int overload gives whole sizes 8 to 11, since 12 is excluded.
        ScaleD = Random.Range(8, 12);
        transform.localScale = new Vector3(ScaleD, ScaleD, ScaleD);
    }


    void Update()
    {

    }
}
