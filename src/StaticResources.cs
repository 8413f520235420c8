/*
 * In Start, copies inspector-assigned objects and this object's audio sources into static fields
 * so other scripts can reach them by class name. Sounds are indexed in component order.
 */
using UnityEngine;

public class StaticResources : MonoBehaviour
{
    public static AudioSource[] Sounds;

    public static GameObject ResumeFx;

    public static GameObject CountDownText;
    public GameObject CDText;

    public static GameObject TutorialText;
    public GameObject TTl_Text;

    public GameObject JetPackModel;
    public static GameObject CurrentJetPack;
    // Start is called before the first frame update
    void Start()
    {
         Sounds= GetComponents<AudioSource>();
        ResumeFx = transform.GetChild(0).gameObject;
        CountDownText = CDText;
        CurrentJetPack = JetPackModel;
        TutorialText = TTl_Text;
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Throws if i is outside Sounds or if Start has not run yet.
    /// </summary>
    public static AudioSource GetSounds(int i)
    {
        return Sounds[i];
    }
}
