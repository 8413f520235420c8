using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class JumpBarHandler : MonoBehaviour
{
    public static Scrollbar scrollbar;
    public static Image ScrollbarFill;
    // Start is called before the first frame update
    void Start()
    {
        scrollbar = GetComponent<Scrollbar>();
        // Expects the fill Image under the first child's first child; the bar colour is set
        // through it.
        ScrollbarFill = transform.GetChild(0).GetChild(0).GetComponent<Image>(); 

    }

    // Update is called once per frame
    void Update()
    {
    }

    public static void ChangeScrollbarColor(Color ScrollBarColor)
    {
        ScrollbarFill.color = ScrollBarColor;
    }
}
