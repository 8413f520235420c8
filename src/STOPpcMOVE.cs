/*
 * Drives the player in a hold-to-rise run. Landing on a Road collider arms a jump window. Holding
 * the mouse button lifts the body until that window drains or the button is released. Otherwise a
 * negative thrust pushes it against transform.up. Trigger contacts end the run, add score or play
 * sounds, and falling below y -8 also ends it. The score per Points trigger is Multipler, which
 * Update reloads every frame from the Multipler_STOP preference.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;
using UnityEngine.Advertisements;
using UnityEngine.SocialPlatforms.GameCenter;

public class STOPpcMOVE : MonoBehaviour
{
    public static int Multipler;
    public AudioSource audioM;
    public AudioSource audioW;
    public float thrust;
    public Rigidbody rb;
    float LoseTimer;
    int WalkHash = Animator.StringToHash("walk");
    int FermoHash = Animator.StringToHash("stop");
    int DownHash = Animator.StringToHash("down");
    float AnimTimer;
    Animator anim;
    float JumpTimer;


    void Awake()
    {
        QualitySettings.vSyncCount = 0;
        // vSync is switched off so that the 45 fps target is not overridden by the display
        // refresh.
        Application.targetFrameRate = 45;
        GetComponent<AudioSource>();
        GetComponent<AudioSource>();
    }


    void Start()
    {
        JumpTimer = 0;
        anim = GetComponent<Animator>();
        rb = GetComponent<Rigidbody>();

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals("NoJump"))

        {
            JumpTimer = 0;

        }
        if (other.gameObject.tag.Equals("Lose"))
        {
            // LoadScene finishes at the end of the frame, so the next line still runs, and the
            // time scale of 0 stays in force in the new scene.
            SceneManager.LoadScene(2);
            Time.timeScale = 0f;
        }
        if (other.gameObject.tag.Equals("Points"))
        {

            AddScore();
         
            audioW.Play();

        }
        if (other.gameObject.tag.Equals("Money"))
        {

           
            audioM.Play();
        }
    }
    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag.Equals("Road"))
        {

                // A value of 2 gives (2 - 1) / 1.2, about 0.83 s of holding before the JumpTimer
                // >= 1 check fails.
                JumpTimer = 2;
                AnimTimer = 1;


        }

    }
    void Update()
    {
        if (transform.position.y <= -8)
        {
            SceneManager.LoadScene(2);
            Time.timeScale = 0f;
        }
        rb.AddForce(transform.up * thrust);
        if (AnimTimer >= 1f)
        {
            anim.SetTrigger(WalkHash);
        }
        if (JumpTimer >= 1)
        {
            if (Input.GetMouseButton(0))
            {
                // 0.575 a frame at the 45 fps target, scaled by frame time, so the height gained
                // per second of hold is the same at any frame rate.
                transform.localPosition += new Vector3(0, 0.575f * 45 * Time.deltaTime, 0);

                rb.AddForce(transform.up * 15);
                AnimTimer = 0;
                anim.SetTrigger(FermoHash);
                JumpTimer -= 1.2f * Time.deltaTime;
                thrust = 0;

                audioW.Stop();


            }

        }
        else
        {
            // Outside the window the thrust is negative, so the force added in Update pushes
            // against transform.up.
            thrust = -115f;
        }
        if (Input.GetMouseButtonUp(0))
        {
            // Letting go closes the window until the next Road contact.
            JumpTimer = 0;
            anim.SetTrigger(DownHash);
        }
        Multipler = PlayerPrefs.GetInt("Multipler_STOP");




    }

    /// <summary>
    /// Example: a stored CurrentScore of 10 with Multipler 3 becomes 13.
    /// </summary>
    void AddScore()
    {

        int current = PlayerPrefs.GetInt("CurrentScore");
        current += Multipler;
        PlayerPrefs.SetInt("CurrentScore", current);

    }
}
