/*
 * Switches the main camera's RadialBlur on or off with two buttons and saves the choice in
 * PlayerPrefs under "blure", where 0 means on and 1 means off. Start restores the saved state, and
 * each handler swaps the two button sprites to show which option is selected.
 */
using UnityEngine;
using UnityEngine.UI;

public class BlurSetting : MonoBehaviour {

    private int blure;

    //Спрайты
    public Sprite on;
    public Sprite onPress;
    public Sprite off;
    public Sprite offPress;

    //Кнопки
    public Button blur;
    public Button blur2;

    // Use this for initialization
    void Start()
    {
        // A missing key reads as 0, so blur starts enabled on a first run.
        blure = PlayerPrefs.GetInt("blure");

        if (blure == 0)
        {
            blur.image.sprite = off;
            blur2.image.sprite = onPress;
            Camera.main.GetComponent<RadialBlur>().enabled = true;
        }
        else
        {
            blur.image.sprite = offPress;
            blur2.image.sprite = on;
            Camera.main.GetComponent<RadialBlur>().enabled = false;
        }
    }

    public void OnClick()
    {
        blur.image.sprite = off;
        blur2.image.sprite = onPress;
        Camera.main.GetComponent<RadialBlur>().enabled = true;
        blure = 0;
        PlayerPrefs.SetInt("blure", blure);
    }

    public void OnClick2()
    {
        blur.image.sprite = offPress;
        blur2.image.sprite = on;
        Camera.main.GetComponent<RadialBlur>().enabled = false;
        blure = 1;
        PlayerPrefs.SetInt("blure", blure);
    }

}
