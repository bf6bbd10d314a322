/*
 * Turns the main camera's vignette effect on or off from two buttons and keeps the choice across
 * sessions in PlayerPrefs. Start restores the saved choice; OnClick turns the effect on and
 * OnClick2 turns it off, each swapping both buttons' sprites to mark the selection.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public class VignetteSetting : MonoBehaviour {

    /// <summary>
    /// Saved value: 1 means on, 2 means off, and 0 means never chosen; Start changes nothing for
    /// any other value.
    /// </summary>
    public int vinttage;
    public Sprite on;
    public Sprite onPress;
    public Sprite off;
    public Sprite offPress;
    public Button vinttag;
    public Button vinttag2;

    void Start()
    {
        // GetInt gives 0 for a key never saved, so a first run falls into the off branch, the same
        // as 2.
        vinttage = PlayerPrefs.GetInt("vinttage");
        if (vinttage == 0)
        {
            vinttag.image.sprite = offPress;
            vinttag2.image.sprite = on;
            Camera.main.GetComponent<VignetteAndChromaticAberration>().enabled = false;
        }
        if (vinttage == 1)
        {
            vinttag.image.sprite = off;
            vinttag2.image.sprite = onPress;
            Camera.main.GetComponent<VignetteAndChromaticAberration>().enabled = true;
        }
        if (vinttage == 2)
        {
            vinttag.image.sprite = offPress;
            vinttag2.image.sprite = on;
            Camera.main.GetComponent<VignetteAndChromaticAberration>().enabled = false;
        }
    }

    public void OnClick()
    {
        vinttag.image.sprite = off;
        vinttag2.image.sprite = onPress;
        Camera.main.GetComponent<VignetteAndChromaticAberration>().enabled = true;
        vinttage = 1;
        PlayerPrefs.SetInt("vinttage", vinttage);

    }
    public void OnClick2()
    {
        vinttag.image.sprite = offPress;
        vinttag2.image.sprite = on;
        Camera.main.GetComponent<VignetteAndChromaticAberration>().enabled = false;
        vinttage = 2;
        PlayerPrefs.SetInt("vinttage", vinttage);
    }
}
