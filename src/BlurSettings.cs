/*
 * Toggles the main camera's DepthOfFieldDeprecated effect with two buttons and saves the choice in
 * PlayerPrefs under "blur". The stored value is 1 for on and 2 for off. Start treats 0, the value
 * of a missing key, the same as 2, so the effect stays disabled until the player turns it on.
 */
using UnityEngine;
using UnityEngine.UI;

public class BlurSettings : MonoBehaviour {

    public int blur;

    //Спрайты
    public Sprite on;
    public Sprite onPress;
    public Sprite off;
    public Sprite offPress;

    //Кнопки
    public Button blurr;
    public Button blurr2;

    // Use this for initialization
    void Start()
    {
        blur = PlayerPrefs.GetInt("blur");

        if (blur == 0)
        {
            blurr.image.sprite = offPress;
            blurr2.image.sprite = on;
            Camera.main.GetComponent<UnityStandardAssets.ImageEffects.DepthOfFieldDeprecated>().enabled = false;
        }
        // A stored value other than 0, 1 or 2 matches no branch and leaves the sprites and the
        // effect as the scene set them.
        if (blur == 1)
        {
            blurr.image.sprite = off;
            blurr2.image.sprite = onPress;
            Camera.main.GetComponent<UnityStandardAssets.ImageEffects.DepthOfFieldDeprecated>().enabled = true;
        }
        if (blur == 2)
        {
            blurr.image.sprite = offPress;
            blurr2.image.sprite = on;
            Camera.main.GetComponent<UnityStandardAssets.ImageEffects.DepthOfFieldDeprecated>().enabled = false;
        }
    }

    public void OnClick()
    {
        blurr.image.sprite = off;
        blurr2.image.sprite = onPress;
        Camera.main.GetComponent<UnityStandardAssets.ImageEffects.DepthOfFieldDeprecated>().enabled = true;
        blur = 1;
        PlayerPrefs.SetInt("blur", blur);
    }

    public void OnClick2()
    {
        blurr.image.sprite = offPress;
        blurr2.image.sprite = on;
        Camera.main.GetComponent<UnityStandardAssets.ImageEffects.DepthOfFieldDeprecated>().enabled = false;
        blur = 2;
        PlayerPrefs.SetInt("blur", blur);
    }


}
