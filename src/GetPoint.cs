using UnityEngine;
using UnityEngine.UI;

public class GetPoint : MonoBehaviour
{
    public Text number;
    private int savenumber;

    public Text TargerNumber;
    private int tnumber;

    public GameObject lvlwin;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Refreshed every frame from the shared static values, so the panel follows any change to
        // the count or target without events.
        tnumber = StaticClass.trgtnmbr;
        TargerNumber.text = tnumber.ToString();

        savenumber = NewBehaviourScript.crnt;

        number.text = savenumber.ToString();

    }
}
