/*
 * Hides its own GameObject two seconds after each enable.
 */
using UnityEngine;

public class LowCashHandler : MonoBehaviour
{

    // Use this for initialization
    void OnEnable()
    {
        Invoke("Disable", 2);

    }

    void Disable()
    {
        gameObject.SetActive(false);
    }





}
