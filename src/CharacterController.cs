/*
 * Drives the runner: each frame it scrolls the tagged road objects toward negative z, turns a held
 * mouse button into a jetpack jump that spends a jump-energy meter, and casts a ray down to refill
 * that meter on landing. Trigger contacts add score, play a pickup sound or end the run. Awake
 * either starts a fresh run with a countdown or runs a short resume pause, and both hold
 * Time.timeScale at 0 until they finish. Game over freezes time, saves the score to PlayerPrefs
 * and loads scene 2 after 1.5 real seconds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class CharacterController : MonoBehaviour
{
    int WalkHash = Animator.StringToHash("walk");
    int FermoHash = Animator.StringToHash("stop");
    int DownHash = Animator.StringToHash("down");

    public float thrust = 220f;

    public GameObject[] Roads;

    public GameObject[] Roads2;

    /// <summary>
    /// Static and rewritten by SpeedUpdate, so every road object scrolls from this one base rate.
    /// </summary>
    public static float Speed = 15f;

    private float LoseTimer;

    public static int Multipler;

    private float JumpAnimTimer;

    private Animator anim;

    private bool isWalking = true;
    public AudioSource audioM;
    public AudioSource audioW;

    /// <summary>
    /// Jump energy, where 0.5 is full. It drains while the button is held and refills only on
    /// landing.
    /// </summary>
    private float JumpTimer;

    public Rigidbody rb;

    private float hoverHeight = 0.55f;

    private ParticleSystem JumpVFX;

    private AudioSource JumpAudioSource;
    private AudioSource JetPackAudio;

    /// <summary>
    /// Lets the take-off sound and effect start only on the first frame of each press. EndJump sets
    /// it back.
    /// </summary>
    private bool jumpaudio = true;

    private bool scoreEnter = true;

    /// <summary>
    /// Set only once energy is actually spent, so a button release ends only a jump that really
    /// began.
    /// </summary>
    private bool MouseUp;

    Vector3 GroundRayOffset = new Vector3(0, 0.3f, 0);

    private bool fall;

    private float GameTime;

    private void Awake()
    {
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 60;
        
        
        // A stored Resume of 0 means a fresh run: saved score, speed and multiplier are reset and
        // the countdown runs. Any other value keeps those values and plays the resume pause
        // instead.
        if (PlayerPrefs.GetInt("Resume") == 0)
        {
            PlayerPrefs.SetInt("CurrentScore", 0);
            PlayerPrefs.SetInt("Velocità", 15);
            PlayerPrefs.SetInt("Multipler", 1);
            Time.timeScale = 1;
           PlayerPrefs.SetInt("Magnet",0);
            StaticResources.TutorialText.SetActive(true);
            StartCoroutine(CountDown());
           
        }
        else
        {
            StartCoroutine(ResumeSettings());
        }
        
    }
    // Start is called before the first frame update
    void Start()
    {
        // The jetpack is parented to the second child, and its own first child must carry the
        // ParticleSystem that is used as the jump effect.
        var JetPack=GameObject.Instantiate(StaticResources.CurrentJetPack,transform.GetChild(1));
        JetPack.transform.localPosition=new Vector3(0,0.2f,-0.2f);
        JumpVFX = JetPack.transform.GetChild(0).GetComponent<ParticleSystem>();
        // Sound index 4 is the jetpack sound. It plays on take-off and stops on release.
        JetPackAudio = StaticResources.GetSounds(4);
        JumpAudioSource=AudioHandler.JumpAudio;
        JumpAnimTimer = 0.5f;
        JumpTimer = 0.5f;
        anim = GetComponent<Animator>();
        rb = GetComponent<Rigidbody>();

    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag.Equals("Points"))
        {
            AddScore();
        }

        if(other.gameObject.tag.Equals("Lose"))
        {
            // A Lose trigger plays sound 1, and a fall plays sound 0.
            StartCoroutine(GameOver(1));
        }

        if(other.gameObject.tag.Equals("Money"))
        {
            audioM.Play();
        }
        
    }

    private void OnTriggerExit(Collider other)
    {
        if(other.gameObject.tag.Equals("Points"))
        {
            // Re-arms scoring so the next Points trigger counts.
            scoreEnter = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        SpeedUpdate();
        Roads = GameObject.FindGameObjectsWithTag("Road");
        Roads2 = GameObject.FindGameObjectsWithTag("Road2");
        foreach (GameObject GO in Roads)
        {
            // Scales the speed by x position. At x = -10 the divisor is 190 / 190 = 1. At x = 0 it
            // is about 0.947, so those roads move about 5% faster.
            float SpeedCompensation = ((-GO.transform.position.x + 180) / 190);
            GO.transform.localPosition -= new Vector3(0, 0, Speed / SpeedCompensation * Time.deltaTime);
            if (GO.transform.position.z <= -120)
            {
                Destroy(GO.gameObject);
            }
        }

        foreach (GameObject GO in Roads2)
        {
            // Same scaling over a smaller range: x = -1 gives 1 and x = 0 gives 0.9.
            float SpeedCompensation = ((-GO.transform.position.x + 9) / 10);
            GO.transform.localPosition -= new Vector3(0, 0, Speed / SpeedCompensation * Time.deltaTime);
            if (GO.transform.position.z <= -120)
            {
                // These are deactivated rather than destroyed. FindGameObjectsWithTag skips
                // inactive objects, so they drop out of later frames.
                GO.SetActive(false);
            }
        }

        // The fall flag keeps GameOver from starting again on every frame while the body keeps
        // falling.
        if (transform.position.y <= -14 && !fall)
        {
            fall = true;
            StartCoroutine(GameOver(0));
        }

        // Order matters: energy is spent first, then a release is handled, then landing is tested
        // against the velocity those steps set.
        JumpEnergy(); EndJump(); GroundCheck();
        anim.SetFloat("Jump", JumpAnimTimer);
        if (JumpTimer > 0 && JumpTimer <= 1f)
        {
            // Bar size is energy over the full 0.5, so 0.25 shows half. At 0 the bar is not
            // updated and keeps its last size.
            JumpBarHandler.scrollbar.size = (JumpTimer / 0.5f);
        }
    }

    void GroundCheck()
    { 
        // The ray starts 0.3 above the pivot, so a hit distance under hoverHeight (0.55) means the
        // ground is within 0.25 below the pivot.
        Ray GroundCheck = new Ray(transform.position + GroundRayOffset, -Vector3.up);
        Debug.DrawRay(transform.position, -Vector3.up, Color.green);
        RaycastHit hit;
        if (Physics.Raycast(GroundCheck, out hit))
        {
            // This acts only on the first grounded frame after being airborne, not on a take-off.
            if (hit.distance < hoverHeight && isWalking == false && rb.velocity.y <= 0)
            {
                // Landing refills the energy to full and turns the bar back to green.
                JumpTimer = 0.5f;
                audioW.Play();
                anim.SetTrigger("LandFromJump");
                JumpAnimTimer = 0.5f;
                isWalking = true;
                JumpBarHandler.ChangeScrollbarColor(Color.green);
            }
        }
        
    }

    void AddScore()
    {
        // Only the first Points trigger counts until OnTriggerExit re-arms it. With a multiplier
        // of 3, each counted trigger adds 3.
        if(scoreEnter)
        {
            Multipler = PlayerPrefs.GetInt("Multipler");
            punteggio.score += Multipler;
            scoreEnter = false;
        }
    }

    void JumpF()
     {
        if (Input.GetMouseButton(0) && !EventSystem.current.IsPointerOverGameObject())
        {
            rb.velocity = new Vector3(0, 12, 0);
            anim.SetTrigger(FermoHash);
                JumpTimer -= 1.3f * Time.deltaTime;
                audioW.Stop();
                isWalking = false;
         
        }
    }

    void EndJump()
    {
        if (Input.GetMouseButtonUp(0))
        {
            if (MouseUp)
            {
                // Stops the effects and sets velocity to -3 so the character drops at once. Energy
                // is zeroed, so no second boost is possible until landing.
                JumpVFX.Stop();
                JetPackAudio.Stop();
                {
                    rb.velocity = new Vector3(0, -3, 0);
                    JumpTimer = 0;
                    JumpBarHandler.ChangeScrollbarColor(Color.red);
                    jumpaudio = true;
                    MouseUp = false;
                }

            }
        }
    }

    void JumpEnergy() 
    {
        // While the button is held with energy left and the pointer is not over UI, velocity is
        // forced to 18 upward each frame. Each frame subtracts fixedDeltaTime whatever the frame
        // length, so 0.5 of energy lasts 0.5 / fixedDeltaTime frames, for example 25 frames at
        // 0.02. If energy runs out while the button is still held, the effect and jetpack sound
        // keep going until release.
        if (Input.GetMouseButton(0) && !EventSystem.current.IsPointerOverGameObject() && JumpTimer > 0)
        {
            MouseUp = true;
            rb.velocity = new Vector3(0, 18, 0);
            JumpAnimTimer -= Time.fixedDeltaTime;
            JumpTimer -= Time.fixedDeltaTime;
            audioW.Stop();
            isWalking = false;
            if(jumpaudio)
            {
                JumpAudioSource.Play();
                JetPackAudio.Play();
                jumpaudio = false;
                JumpVFX.Play();
            }
            
        }

        
    }

    IEnumerator GameOver(int soundopz)
    {
        StaticResources.GetSounds(soundopz).Play();
        GameObject death=GameObject.Instantiate(punteggio.DeathFX);
        death.transform.position = this.transform.position;
        // With timeScale at 0, only the real-time wait below moves this coroutine forward.
        Time.timeScale = 0;
        audioW.Stop();
        PlayerPrefs.SetInt("CurrentScore", punteggio.score);
        punteggio.GameOverText.SetActive(true);
        punteggio.GameOverText.GetComponent<AudioSource>().Play();
        yield return new WaitForSecondsRealtime(1.5f);
        changescene();
    }

    void changescene()
    {
        Debug.Log("I've been called");
        punteggio.GameOverText.SetActive(false);
        SceneManager.LoadScene(2);
    }

    IEnumerator ResumeSettings()
    {
        Time.timeScale = 0;
        StaticResources.GetSounds(2).Play();
        StaticResources.ResumeFx.SetActive(true);
        // Play stays frozen for 2.5 real seconds while the resume effect is shown.
        yield return new WaitForSecondsRealtime(2.5f);
        Time.timeScale = 1;
        StaticResources.ResumeFx.SetActive(false);
    }

    /// <summary>
    /// The countdown takes 1 + 1 + 0.9 + 0.3 = 3.2 real seconds. The tutorial text hides when "1"
    /// appears, and the walking sound starts only after time resumes.
    /// </summary>
    IEnumerator CountDown()
    {
        Time.timeScale = 0;
        GameObject CountDowntTxt = StaticResources.CountDownText;
        CountDowntTxt.SetActive(true);
        StaticResources.GetSounds(3).Play();
        var text = StaticResources.CountDownText.GetComponent<Text>();
        text.text = "3";
        yield return new WaitForSecondsRealtime(1f);
        text.text = "2";
        yield return new WaitForSecondsRealtime(1f);
        text.text = "1";
        StaticResources.TutorialText.SetActive(false);
        yield return new WaitForSecondsRealtime(0.9f);
        text.text = "Jump!";
        yield return new WaitForSecondsRealtime(0.3f);
        CountDowntTxt.SetActive(false);
        Time.timeScale = 1;
        audioW.Play();



    }

    void SpeedUpdate()
   {
        // GameTime stops growing at 45 seconds of scaled time. After that, Speed is no longer
        // written here.
        if(GameTime<45)
        {
            GameTime += Time.deltaTime;
         
            Speed = 0 * GameTime + 10.5f;
        }
   }
    
}
