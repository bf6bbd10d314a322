/*
 * Lets the player pick one of four anti-aliasing levels with four buttons, saves the choice in
 * PlayerPrefs under "qualitylevelaa" and applies it to QualitySettings.antiAliasing. Start reads
 * the saved index, and each click handler writes a new one, so a choice is restored the next time
 * the component starts. Every path repaints all four buttons the same way: the chosen button turns
 * green with black text, and the other three turn gray with white text. Stored indices 0, 1, 2 and
 * 3 map to 0, 2, 4 and 8 samples.
 */
using UnityEngine;
using UnityEngine.UI;

public class AALvl : MonoBehaviour {

    //Кнопки
    public Button none;
    public Button low;
    public Button normal;
    public Button hight;
    //Текст
    public Text noneText;
    public Text lowText;
    public Text normalText;
    public Text hightText;

    /// <summary>
    /// Index of the current level, 0 to 3, mirroring the value last read from or written to
    /// PlayerPrefs.
    /// </summary>
    private int qualitylevelaa;

	// Use this for initialization
	void Start () {

        // PlayerPrefs.GetInt returns 0 for a key that was never set, so on a first run
        // anti-aliasing is off and None is highlighted.
        qualitylevelaa = PlayerPrefs.GetInt("qualitylevelaa");

        // The four checks are separate ifs on distinct values, so at most one runs; a stored value
        // outside 0 to 3 matches none and leaves both QualitySettings and every button colour
        // unchanged.
        if (qualitylevelaa == 0)
        {
            QualitySettings.antiAliasing = 0;
            none.targetGraphic.color = Color.green;
            low.targetGraphic.color = Color.gray;
            normal.targetGraphic.color = Color.gray;
            hight.targetGraphic.color = Color.gray;
            noneText.color = Color.black;
            lowText.color = Color.white;
            normalText.color = Color.white;
            hightText.color = Color.white;


        }
        if (qualitylevelaa == 1)
        {
            // The index and the sample count differ: index 1 means 2 samples. Changing the mapping
            // means editing this block and OnClick2 together.
            QualitySettings.antiAliasing = 2;
            none.targetGraphic.color = Color.gray;
            normal.targetGraphic.color = Color.gray;
            low.targetGraphic.color = Color.green;
            hight.targetGraphic.color = Color.gray;
            noneText.color = Color.white;
            lowText.color = Color.black;
            normalText.color = Color.white;
            hightText.color = Color.white;


        }
        if (qualitylevelaa == 2)
        {
            QualitySettings.antiAliasing = 4;
            none.targetGraphic.color = Color.gray;
            hight.targetGraphic.color = Color.gray;
            normal.targetGraphic.color = Color.green;
            low.targetGraphic.color = Color.gray;
            noneText.color = Color.white;
            lowText.color = Color.white;
            normalText.color = Color.black;
            hightText.color = Color.white;


        }
        if (qualitylevelaa == 3)
        {
            QualitySettings.antiAliasing = 8;
            none.targetGraphic.color = Color.gray;
            hight.targetGraphic.color = Color.green;
            normal.targetGraphic.color = Color.gray;
            low.targetGraphic.color = Color.gray;
            noneText.color = Color.white;
            lowText.color = Color.white;
            normalText.color = Color.white;
            hightText.color = Color.black;


        }

    }

    //None
    public void OnClick()
    {
        // This handler is for the None button; it stores index 0 before applying it, so the choice
        // outlives the session, and then repaints to match what Start shows for 0.
        qualitylevelaa = 0;
        PlayerPrefs.SetInt("qualitylevelaa", qualitylevelaa);
        QualitySettings.antiAliasing = 0;
        none.targetGraphic.color = Color.green;
        low.targetGraphic.color = Color.gray;
        normal.targetGraphic.color = Color.gray;
        hight.targetGraphic.color = Color.gray;
        noneText.color = Color.black;
        lowText.color = Color.white;
        normalText.color = Color.white;
        hightText.color = Color.white;

    }

    //Low
    public void OnClick2()
    {
        qualitylevelaa = 1;
        PlayerPrefs.SetInt("qualitylevelaa", qualitylevelaa);
        QualitySettings.antiAliasing = 2;
        none.targetGraphic.color = Color.gray;
        normal.targetGraphic.color = Color.gray;
        low.targetGraphic.color = Color.green;
        hight.targetGraphic.color = Color.gray;
        noneText.color = Color.white;
        lowText.color = Color.black;
        normalText.color = Color.white;
        hightText.color = Color.white;
    }

    //Normal
    public void OnClick3()
    {
        qualitylevelaa = 2;
        PlayerPrefs.SetInt("qualitylevelaa", qualitylevelaa);
        QualitySettings.antiAliasing = 4;
        none.targetGraphic.color = Color.gray;
        hight.targetGraphic.color = Color.gray;
        normal.targetGraphic.color = Color.green;
        low.targetGraphic.color = Color.gray;
        noneText.color = Color.white;
        lowText.color = Color.white;
        normalText.color = Color.black;
        hightText.color = Color.white;
    }

    //Hight
    public void OnClick4()
    {
        qualitylevelaa = 3;
        PlayerPrefs.SetInt("qualitylevelaa", qualitylevelaa);
        QualitySettings.antiAliasing = 8;
        none.targetGraphic.color = Color.gray;
        hight.targetGraphic.color = Color.green;
        normal.targetGraphic.color = Color.gray;
        low.targetGraphic.color = Color.gray;
        noneText.color = Color.white;
        lowText.color = Color.white;
        normalText.color = Color.white;
        hightText.color = Color.black;
    }

}
