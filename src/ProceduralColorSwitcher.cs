/*
 * Eases a background Image toward one of three inspector colours; AnimateColor chooses the target,
 * and Update applies a little of the change each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class ProceduralColorSwitcher : MonoBehaviour {

    public enum eColorState
    {
        Color1,
        Color2,
        Color3
    }

    public Color _color1;
    public Color _color2;
    public Color _color3;
    public Image bgImage;

    public eColorState currColorState;

    // Use this for initialization
    void Awake ()
    {
        currColorState = eColorState.Color2;
	}
	
	// Update is called once per frame
	void Update ()
    {
        switch (currColorState)
        {
            case eColorState.Color1:
                // t is 0.8 times the frame time, so at 60 frames per second each frame closes
                // about 1.3 percent of the remaining gap, and the colour approaches the target
                // without reaching it exactly.
                bgImage.color = Color.Lerp(bgImage.color, _color1, 0.8f * Time.deltaTime);
            break;

            case eColorState.Color2:
                bgImage.color = Color.Lerp(bgImage.color, _color2, 0.8f * Time.deltaTime);
            break;

            case eColorState.Color3:
                bgImage.color = Color.Lerp(bgImage.color, _color3, 0.8f * Time.deltaTime);
            break;
       }      
    }

    public void AnimateColor(int colorCode)
    {
        // Codes 0, 1 and 2 map to the three colours; any other value matches no case, and the
        // colour stops changing.
        currColorState = (eColorState)colorCode;
    }


}
