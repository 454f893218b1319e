/*
 * Runs a timed sequence: the door animator starts after one second, the cameras swap and the
 * second animator starts after two seconds, and the loading screen appears three seconds after
 * that.
 */
using UnityEngine;

public class DoorAnimstrt : MonoBehaviour {

    public GameObject drAnim;
    public GameObject nextrunAnim;
    public GameObject Maincam;
    public GameObject pcam;
    public GameObject Loadscrn;

    void Start () {
		
	}
	
	
	void Update () {

        // Both calls are scheduled again on every frame, not just once.
        Invoke("animwait", 1.0f);
        Invoke("camwait", 2.0f);

    }

    void animwait()
    {
        drAnim.GetComponent<Animator>().enabled = true;
    }

    void camwait()
    {
        Maincam.SetActive(false);
        pcam.SetActive(true);
        nextrunAnim.GetComponent<Animator>().SetBool("act", true);
        // This delay counts from when camwait runs, so the loading screen appears about five
        // seconds after the first scheduling.
        Invoke("scnload", 3f);
    }
    void scnload()
    {
        Loadscrn.SetActive(true);
    }
}
