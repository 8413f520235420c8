using UnityEngine;

public class AudioHandler : MonoBehaviour
{
   /// <summary>
   /// Static so CharacterController can reach it; null until this Start runs.
   /// </summary>
   public static AudioSource JumpAudio;
    // Start is called before the first frame update
    void Start()
    {
        JumpAudio = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
    }
}
