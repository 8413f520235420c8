/*
 * Player controller with a flat scroll. Update moves all Road pieces toward negative z at Speed
 * and handles lift while the pointer is held. It loads scene 2 once LoseTimer reaches 1, which a
 * Lose trigger or a fall sets. Landing on a Road collider refills JumpTimer to 2 and requests the
 * walk animation. Points go straight into the saved CurrentScore.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class RESUMEpcMOVE : MonoBehaviour {
    public GameObject[] Roads;



    public static int Multipler;
    public AudioSource audioM;
    public AudioSource audioW;
    private int WalkHash = Animator.StringToHash("walk");
    private int FermoHash = Animator.StringToHash("stop");
    private int DownHash = Animator.StringToHash("down");
    float Speed = 15f;
    public float thrust;
    public Rigidbody rb;


    float LoseTimer;
    float AnimTimer;
    Animator anim;
    float JumpTimer;




    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals("NoJump"))
        {
            JumpTimer = 0;

        }
        if (other.gameObject.tag.Equals("Lose"))
        {
            // Time is frozen here, and the next Update run loads scene 2 because it checks
            // LoseTimer.
            LoseTimer = 1;
            Time.timeScale = 0;
        }

        if (other.gameObject.tag.Equals("Points"))
        {
            AddScore();
            audioW.Play();
        }
        if(other.gameObject.tag.Equals("Money"))
        {
           audioM.Play();

        }
      
    }

    void OnCollisionEnter(Collision other)
    {
        if (other.gameObject.tag.Equals("Road"))
        {
            JumpTimer = 2f;
            AnimTimer = 1f;
        }
    }

    private void Awake()
    {
        QualitySettings.vSyncCount = 0;

        Application.targetFrameRate = 45;
        GetComponent<AudioSource>();
        GetComponent<AudioSource>();




    }

    void Start()
    {

        Time.timeScale = 1;

        PlayerPrefs.SetInt("Magnet", 0);

        JumpTimer = 0;
        anim = GetComponent<Animator>();
        rb = GetComponent<Rigidbody>();
    }
    void Update()
    {
        Roads = GameObject.FindGameObjectsWithTag("Road");

        foreach (GameObject r in Roads)
        {
            r.transform.localPosition -= new Vector3(0, 0, Speed * Time.deltaTime);
            if (r.transform.position.z <= -60)
            {
                Destroy(r.gameObject);

            }
        }

        if (transform.position.y <= -14f)
        {
            LoseTimer = 1;
            Time.timeScale = 0;
        }

        // The thrust force applies only while time runs. Thrust is 0 during lift and -115 once
        // energy drops below 1; otherwise it keeps its last value.
        if (Time.timeScale != 0)
        {
            rb.AddForce(transform.up * thrust);
        }

        if(LoseTimer >= 1)
        {
            
            SceneManager.LoadScene(2);

        }

        if(AnimTimer >= 1)
        {
            anim.SetTrigger(WalkHash);
        }

        // Lift needs at least 1 energy. From a full 2 at 1.3 per second, holding lasts about 0.77
        // seconds before the falling thrust takes over.
        if (JumpTimer >= 1)
        {
            if (Input.GetMouseButton(0))
            {

                // 0.635 a frame at the 45 fps target, scaled by frame time, so the climb rate is
                // about 28.6 units per second at any frame rate.
                transform.localPosition += new Vector3(0, 0.635f * 45 * Time.deltaTime, 0);
                rb.AddForce(transform.up * 15);
                AnimTimer = 0;

                //effetto canga animazione
                anim.SetTrigger(FermoHash);

                JumpTimer -= 1.3f * Time.deltaTime;
                thrust = 0;
                audioW.Stop();



                Speed = 15.015f;
            }
        }
        else
        {

            thrust = -115;
            
        }

        if ( Input.GetMouseButtonUp(0))
        {
           

            // Releasing empties the energy, so the next lift needs a fresh Road landing.
            JumpTimer = 0;

            anim.SetTrigger(DownHash);
            Speed = 15;


        }

        Multipler = PlayerPrefs.GetInt("Multipler");

    }


    void AddScore()
    {
        // Reads, adds to and writes back the saved score, so the total survives scene loads.
        int score = PlayerPrefs.GetInt("CurrentScore");
        score+= Multipler;
        PlayerPrefs.SetInt("CurrentScore", score);

    }

}
