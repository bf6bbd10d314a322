/*
 * Lets the player pick quality level 0, 2 or 3, saves the choice in PlayerPrefs and highlights the
 * matching button. Each click handler saves the level, applies it and redraws the buttons, and
 * Start replays the saved level. Each button has a plain and a pressed sprite, and only the
 * selected button shows its pressed one.
 */
using UnityEngine;
using UnityEngine.UI;
public class GraphicsSettings : MonoBehaviour {
    public Button low;
    public Button normal;
    public Button hight;

    public Sprite lowest;
    public Sprite lowPress;
    public Sprite normales;
    public Sprite normalPress;
    public Sprite high;
    public Sprite highPress;
    private int qualitylevel;

    // Use this for initialization
    void Start () {
        // An unset key reads as 0, so the low level is chosen the first time the game runs.
        qualitylevel = PlayerPrefs.GetInt("qualitylevel");
        if (qualitylevel == 0)
        {
            QualitySettings.SetQualityLevel(0);
            low.image.sprite = lowPress;
            normal.image.sprite = normales;
            hight.image.sprite = high;

        }

        if (qualitylevel == 2)
        {
            QualitySettings.SetQualityLevel(2);
            low.image.sprite = lowest;
            normal.image.sprite = normalPress;
            hight.image.sprite = high;
        }

        // A saved value other than 0, 2 or 3 matches no branch, so the current quality level and
        // the buttons' sprites stay as they are.
        if (qualitylevel == 3)
        {
            QualitySettings.SetQualityLevel(3);
            low.image.sprite = lowest;
            normal.image.sprite = normales;
            hight.image.sprite = highPress;
        }
    }

    public void OnClick()
    {
        qualitylevel = 0;
        PlayerPrefs.SetInt("qualitylevel", qualitylevel);
        QualitySettings.SetQualityLevel(qualitylevel);
        low.image.sprite = lowPress;
        normal.image.sprite = normales;
        hight.image.sprite = high;

    }

    public void OnClick2()
    {
        qualitylevel = 2;
        PlayerPrefs.SetInt("qualitylevel", qualitylevel);
        QualitySettings.SetQualityLevel(qualitylevel);
        low.image.sprite = lowest;
        normal.image.sprite = normalPress;
        hight.image.sprite = high;
    }
    public void OnClick3()
    {
        qualitylevel = 3;
        PlayerPrefs.SetInt("qualitylevel", qualitylevel);
        QualitySettings.SetQualityLevel(qualitylevel);
        low.image.sprite = lowest;
        normal.image.sprite = normales;
        hight.image.sprite = highPress;
    }

}
