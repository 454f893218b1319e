using UnityEngine;
using UnityEngine.UI;

public class GetPoint : MonoBehaviour
{
    public Text number;

    public Text TargerNumber;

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
        TargerNumber.text = StaticClass.trgtnmbr.ToString();

        number.text = NewBehaviourScript.crnt.ToString();

    }
}
