/*
 * Disables the main camera's MotionBlur when the Button on this object is clicked. The click only
 * sets a flag; the next Update turns the effect off and clears the flag.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public class EffotionBlurOff : MonoBehaviour {

    public Button off;


    private bool isWork;
    // Use this for initialization
    void Start () {
        isWork = false;
        off = GetComponent<Button>();
        if (off)
            off.onClick.AddListener(offEff);
    }
	
	// Update is called once per frame
	void Update () {

        if (isWork)
        {

            Camera.main.GetComponent<MotionBlur>().enabled = false;
            isWork = false;
        }
        
	}

    public void offEff()
    {
        isWork = true;
    }

}
