/*
 * Tints the shared car material once when the scene starts, taking a color from the inspector-set
 * cartexture array according to the global StaticClass.characterIndex.
 */
using UnityEngine;

public class CarSelection : MonoBehaviour
{
    public Material carMaterial;
    public Color[] cartexture;
    // Use this for initialization
    void Start()
    {
        // Index n from 1 to 10 selects cartexture[n-1], so characterIndex 3 gives cartexture[2];
        // any other value leaves the color unchanged, and an array shorter than the chosen index
        // throws.
        if (StaticClass.characterIndex == 1)
            carMaterial.color = cartexture[0];
        else if (StaticClass.characterIndex == 2)
            carMaterial.color = cartexture[1];
        else if (StaticClass.characterIndex == 3)
            carMaterial.color = cartexture[2];
        else if (StaticClass.characterIndex == 4)
            carMaterial.color = cartexture[3];
        else if (StaticClass.characterIndex == 5)
            carMaterial.color = cartexture[4];
        else if (StaticClass.characterIndex == 6)
            carMaterial.color = cartexture[5];
        else if (StaticClass.characterIndex == 7)
            carMaterial.color = cartexture[6];
        else if (StaticClass.characterIndex == 8)
            carMaterial.color = cartexture[7];
        else if (StaticClass.characterIndex == 9)
            carMaterial.color = cartexture[8];
        else if (StaticClass.characterIndex == 10)
            carMaterial.color = cartexture[9];


    }

    // Update is called once per frame
    void Update()
    {

    }
}
