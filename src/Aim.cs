/*
 * Toggles the alwaysAiming flag on the vShooterManager attached to the object tagged Player, and
 * is meant to be called from a UI button.
 */
using UnityEngine;
using UnityEngine.UI;

public class Aim : MonoBehaviour {

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
    }

    public void btnAim()
    {
        // Between them the two branches cover both values, so each call flips the flag: true
        // becomes false and false becomes true.
        if (GameObject.FindGameObjectWithTag("Player").GetComponent<vShooterManager>().alwaysAiming == true)
        {
            GameObject.FindGameObjectWithTag("Player").GetComponent<vShooterManager>().alwaysAiming = false;
        }
        else if (GameObject.FindGameObjectWithTag("Player").GetComponent<vShooterManager>().alwaysAiming == false)
        {
            GameObject.FindGameObjectWithTag("Player").GetComponent<vShooterManager>().alwaysAiming = true;
        }
    }
}
