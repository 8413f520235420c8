/*
 * Pauses and resumes play through the time scale. Stop, bound to a button, freezes time and shows
 * the pause panel and tutorial text. A second call hides them and starts a countdown that restores
 * the saved time scale after about 3.2 real seconds. FixedUpdate also restores it at once if the
 * pointer is held while frozen.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class PauseMenu : MonoBehaviour {
    public GameObject stopMOVE;

    float TmpTime;

    // Use this for initialization
    void Start () {
        TmpTime = 1;
    }
	
	void FixedUpdate () {
        if (Time.timeScale == 0)
        {
            //se il tempo è fermo e schiacci allora riprendi
            if (Input.GetMouseButton(0))
            {
                Time.timeScale = TmpTime;            
                stopMOVE.transform.localPosition = new Vector3(0, -336, 0);

            }

        }
	}


   public void Stop()
    {
       
            if (Time.timeScale != 0)
            {
            
           
            // Saving the current scale lets a resume restore any speed, not just 1; the saved
            // value starts at 1.
            TmpTime = Time.timeScale;
                Time.timeScale = 0;
            
                stopMOVE.SetActive(true);
            StaticResources.TutorialText.SetActive(true);

            }
            else
            {
            StaticResources.TutorialText.SetActive(false);
            StartCoroutine(CountDown( TmpTime));
                stopMOVE.SetActive(false);
            }

            
       

    }

    IEnumerator CountDown(float TmpTime)
    {
        Time.timeScale = 0;

        GameObject g = StaticResources.CountDownText;

        g.SetActive(true);

        StaticResources.GetSounds(3).Play();

        Text t = StaticResources.CountDownText.GetComponent<Text>();

       

        t.text = "3";

        // Real-time waits are needed because the time scale stays 0 until the count ends.
        yield return new WaitForSecondsRealtime(1f);

        t.text = "2";

        yield return new WaitForSecondsRealtime(1f);

        t.text = "1";

        yield return new WaitForSecondsRealtime(0.9f);

        t.text = "Goo!";

        yield return new WaitForSecondsRealtime(0.3f);


        g.SetActive(false);
        Time.timeScale = TmpTime;

    }
}
