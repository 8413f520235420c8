using UnityEngine;

public class UnscaledDelta : MonoBehaviour
{
    private ParticleSystem PS;
    // Start is called before the first frame update
    void Start()
    {
        PS=GetComponent<ParticleSystem>();
    }

    // Update is called once per frame
    void Update()
    {

        // Advances the particles by real time, so they still play while timeScale is 0.
        PS.Simulate(Time.unscaledDeltaTime, true, false);
    }
}
