using UnityEngine;

public class ScalePlantform : MonoBehaviour
{
    private int ScaleD;
    private int ScaleX;
    // Start is called before the first frame update
    void Start()
    {
        // The int overload excludes the max, so the size is 2 to 7 and depth is 0 or 1 larger.
        ScaleX = Random.Range(0, 2);
        ScaleD = Random.Range(2, 8);
        transform.localScale = new Vector3(ScaleD, ScaleD, ScaleD + ScaleX);
    }


}
