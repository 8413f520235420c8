/*
 * Drives the runner's player. Update scrolls all Road and Road2 pieces toward negative z and ends
 * the run on a fall, while FixedUpdate spends and refills jump energy using a downward raycast.
 * Jump energy is held in JumpTimer: ground contact resets it to 0.5, holding the pointer drains
 * it, releasing zeroes it, and the jump bar displays it. Trigger contacts score, play sounds or
 * end the run. GameOver saves the score and loads scene 2.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class PCmovimento : MonoBehaviour
{
    public GameObject[] Roads;
    public GameObject [] Roads2;
    public static int Multipler;

    public AudioSource audioM;
    public AudioSource audioW;
   

    public Rigidbody rb;


    private int WalkHash = Animator.StringToHash("walk");
    private int FermoHash = Animator.StringToHash("stop");
    private int DownHash = Animator.StringToHash("down");
    private bool isWalking = true;
    float Speed = 15f;
    public float thrust = 220;


    float LoseTimer;
    float AnimTimer;
    Animator anim;
    float hoverHeight = 1.2f;
    //per il suono del salto
    bool jumpaudio = true;
    // per determinare la duabrlita del volo 
    float JumpTimer;

    /// <summary>
    /// Set only when a jump actually spends energy, so a release cuts the jump only when one was
    /// under way.
    /// </summary>
    bool MouseUp = true;

    /// <summary>
    /// Keeps the fall check from starting GameOver again on later frames below the limit.
    /// </summary>
    bool fall;


    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals("NoJump"))
        {
            // Zeroing the energy and forcing a downward velocity ends any jump inside a NoJump
            // zone.
            JumpTimer = 0;
            rb.velocity = new Vector3(0, -5, 0);
        }
        if (other.gameObject.tag.Equals("Lose"))
        {
            StartCoroutine(GameOver(1));
        }

        if (other.gameObject.tag.Equals("Points"))
        {
            AddScore();

        }
       
        if(other.gameObject.tag.Equals("Money"))
        {
           audioM.Play();

        }
      
    }

    private void Awake()
    {
         QualitySettings.vSyncCount = 0;

         Application.targetFrameRate = 60;
        GetComponent<AudioSource>();
        GetComponent<AudioSource>();



       // The menu clears Resume to 0. Any other value keeps the saved score and runs the frozen
       // resume pause instead.
       if(PlayerPrefs.GetInt("Resume") == 0)
        {
            PlayerPrefs.SetInt("CurrentScore", 0);
            PlayerPrefs.SetInt("Velocità", 15);
            Time.timeScale = 1;
            PlayerPrefs.SetInt("Magnet", 0);

        }
        else
        {


            StartCoroutine(ResumeSettings());
        }

      


    }

    void Start()
    {
       
        JumpTimer = 0.5f;
        anim = GetComponent<Animator>();
        rb = GetComponent<Rigidbody>();
    }
    void Update()
    {
        Roads = GameObject.FindGameObjectsWithTag("Road");
        Roads2 = GameObject.FindGameObjectsWithTag("Road2");

        foreach (GameObject r in Roads)
        {
            // Pieces nearer x 9 move faster. At x -1, Xdist is 1 and the piece moves 15 units per
            // second; at x 4, Xdist is 0.5 and it moves 30.
            float Xdist = (-r.transform.position.x + 9) / 10;
            r.transform.localPosition -= new Vector3(0, 0, Speed / Xdist * Time.deltaTime);
            if (r.transform.position.z <= -120)
            {
                Destroy(r.gameObject);

            }
        }
        foreach (GameObject r in Roads2)
        {
            float Xdist = (-r.transform.position.x + 9) / 10;
            r.transform.localPosition -= new Vector3(0, 0, Speed / Xdist * Time.deltaTime);
            if (r.transform.position.z <= -120)
            {
                // Road2 pieces are only deactivated, so they stay in the scene but drop out of the
                // tag search on later frames.
                r.SetActive(false);

            }
        }

        if (transform.position.y <= -14f && !fall)
        {
            fall = true;
            StartCoroutine(GameOver(0));
           
        }

       


            if (Time.timeScale != 0)
            {
                if (Input.GetMouseButtonUp(0))
                {

                    if (MouseUp)
                    {
                        // Releasing mid-jump swaps the rise for a slow fall and empties the energy
                        // until the raycast refills it.
                        rb.velocity = new Vector3(0,-3f, 0);
                        JumpTimer = 0;

                        //cambiamento colore
                        JumpBarHandler.ChangeScrollbarColor(Color.red);

                        //animazioni cambiate
                        anim.ResetTrigger(FermoHash);

                        Speed = 15;
                        jumpaudio = true;
                        MouseUp = false;
                    }



                }




            }



        Multipler = PlayerPrefs.GetInt("Multipler");
    }

    private void FixedUpdate()
    {
        JumpEnergy();

        if (JumpTimer > 0 && JumpTimer <= 1f)
        {
            // The bar size is energy divided by the 0.5 full charge, so 0.25 left shows a half
            // bar.
            JumpBarHandler.scrollbar.size = JumpTimer / 0.5f;

        }
        if (Physics.Raycast(new Ray(transform.position, -Vector3.up), out RaycastHit hit))
        {
            if (hit.distance < hoverHeight)
            {


                JumpTimer = 0.5f;


               

            }

            if (hit.distance < 1.75f)
            {
                if (!isWalking)
                {
                    audioW.Play();
                    anim.SetTrigger(WalkHash);
                    isWalking = true;
                    //cambiamento colore
                    JumpBarHandler.ChangeScrollbarColor(Color.green);


                }






            }

        }



    }

    void AddScore()
    {

        punteggio.score+=Multipler;



    }






    /// <summary>
    /// Frame-time jump step: holding lifts at velocity 12 and drains 1.3 energy per second, without
    /// the energy check that JumpEnergy makes.
    /// </summary>
    void JumpF()
    {

        if (Input.GetMouseButton(0) && !EventSystem.current.IsPointerOverGameObject())
        {
            rb.velocity = new Vector3(0, 12, 0);
            AnimTimer = 0;

            //effetto canga animazione
            anim.SetTrigger(FermoHash);

            JumpTimer -= 1.3f * Time.deltaTime;
            audioW.Stop();
            isWalking = false;
        }


       



    }

    void JumpEnergy()
    {
        // Each physics step held with energy sets an upward velocity of 18 and spends
        // fixedDeltaTime, so a full 0.5 charge lasts about half a second of holding. Touches over
        // UI elements are ignored.
        if (Input.GetMouseButton(0) && !EventSystem.current.IsPointerOverGameObject())
        {
            if (JumpTimer > 0)
            {
                MouseUp = true;
                
                rb.velocity = new Vector3(0, 18, 0);
                AnimTimer = 0;


                JumpTimer -= Time.fixedDeltaTime;
                audioW.Stop();
                isWalking = false;
                Debug.Log("Jump + JumpTimer" + JumpTimer);



                // Limits the jump sound to once per jump; the release handling in Update re-arms
                // it.
                if (jumpaudio)
                {

                    AudioHandler.JumpAudio.Play();

                    jumpaudio = false;

                }



            }
           
        }
        if(Input.GetMouseButtonDown(0) && !EventSystem.current.IsPointerOverGameObject())
        {
            if (JumpTimer > 0)
            {
                anim.SetTrigger(FermoHash);
                anim.ResetTrigger(WalkHash);
            }
        }
      



    }



    /// <summary>
    /// soundopz picks the sound: 1 for a Lose trigger, 0 for a fall. The wait uses real time
    /// because the time scale is already 0, and scene 2 loads after 1.5 seconds.
    /// </summary>
    IEnumerator GameOver(int soundopz)
    {
        StaticResources.GetSounds(soundopz).Play();

        GameObject DEATHfx = Instantiate(punteggio.DeathFX);

        DEATHfx.transform.position = transform.position;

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

    /// <summary>
    /// Holds the game frozen for 2.5 real seconds with the resume effect shown, then restores
    /// normal time.
    /// </summary>
    IEnumerator ResumeSettings()
    {
        Time.timeScale = 0;
        StaticResources.GetSounds(2).Play();
        StaticResources.ResumeFx.SetActive(true);


        yield return new WaitForSecondsRealtime(2.5f);


        Time.timeScale = 1;
        StaticResources.ResumeFx.SetActive(false);

    }


}
