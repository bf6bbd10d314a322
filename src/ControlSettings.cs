/*
 * Lets the player choose accelerometer or touch steering with two buttons and pushes the choice
 * into the linked PlayerControl. Two PlayerPrefs keys are kept: "variant" records the button
 * choice, 0 for accelerometer and 1 for touch, and "playerControl" holds the matching
 * PlayerControl code, 1 or 2.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControlSettings : MonoBehaviour {

    private int variant;

    //Спрайты
    public Sprite on;
    public Sprite onPress;
    public Sprite off;
    public Sprite offPress;

    //Кнопки
    public Button acl;
    public Button btn;

    //Player Control
    public PlayerControl pC;

    // Use this for initialization
    void Start()
    {
        // A missing key reads as 0, so a first run selects accelerometer. Start also rewrites
        // "playerControl" each time, keeping it in step with "variant".
        variant = PlayerPrefs.GetInt("variant");

        if (variant == 0)
        {
            acl.image.sprite = onPress;
            btn.image.sprite = off;
            pC.inputMode = PlayerControl.MobileInputMode.Accelerometer;
            pC.playerControl = 1;
            PlayerPrefs.SetInt("playerControl", pC.playerControl);
        }
        else
        {
            acl.image.sprite = on;
            btn.image.sprite = offPress;
            pC.inputMode = PlayerControl.MobileInputMode.Touch;
            pC.playerControl = 2;
            PlayerPrefs.SetInt("playerControl", pC.playerControl);
        }
    }

    public void OnClick()
    {
        acl.image.sprite = onPress;
        btn.image.sprite = off;
        pC.inputMode = PlayerControl.MobileInputMode.Accelerometer;
        pC.playerControl = 1;
        PlayerPrefs.SetInt("playerControl", pC.playerControl);
        variant = 0;
        PlayerPrefs.SetInt("variant", variant);
    }

    public void OnClick2()
    {
        acl.image.sprite = on;
        btn.image.sprite = offPress;
        pC.inputMode = PlayerControl.MobileInputMode.Touch;
        pC.playerControl = 2;
        PlayerPrefs.SetInt("playerControl", pC.playerControl);
        variant = 1;
        PlayerPrefs.SetInt("variant", variant);
    }
}
