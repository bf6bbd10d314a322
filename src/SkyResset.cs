/*
 * Resets one of two sky setups to its first state, choosing which one by the "onMod" value stored
 * in PlayerPrefs. Start reads that value once and keeps it in onMod, and RestartSky reuses the
 * kept value, so changing the stored value after Start has no effect here. Mode 0 or 2 uses
 * skySlide0, mode 1 uses skySlide00, and any other value changes nothing.
 */
using UnityEngine;

public class SkyResset : MonoBehaviour
{
    [Header("Sky")]
    public SkySlide skySlide0;

    [Header("Sky")]
    public SkySlide skySlide00;

    [Header("Sky")]
    public SkySlide skySlide1;

    [Header("Sky")]
    public SkySlide skySlide2;

    [Header("Sky")]
    public SkySlide skySlide3;

    [Header("Sky")]
    public SkySlide skySlide4;

    [Header("Sky")]
    public SkySlide skySlide5;

    /// <summary>
    /// Set from PlayerPrefs in Start. GetInt returns 0 when the key is absent, so a first run takes
    /// the skySlide0 path.
    /// </summary>
    private int onMod;

    private void Start()
    {
        onMod = PlayerPrefs.GetInt("onMod");

        if (onMod == 0)
        {
            // Reset state: sky_1 shown, sky_2 hidden, the first renderer gets sprite 0 fully
            // opaque and the second gets sprite 1 with alpha 0, so only the first image is
            // visible. sR and sky each need at least two entries.
            skySlide0.sky_1.SetActive(true);
            skySlide0.sky_2.SetActive(false);
            skySlide0.sR[0].sprite = skySlide0.sky[0];
            skySlide0.sR[0].material.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
            skySlide0.sR[1].sprite = skySlide0.sky[1];
            skySlide0.sR[1].material.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);

        }

        if (onMod == 2)
        {
            skySlide0.sky_1.SetActive(true);
            skySlide0.sky_2.SetActive(false);
            skySlide0.sR[0].sprite = skySlide0.sky[0];
            skySlide0.sR[0].material.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
            skySlide0.sR[1].sprite = skySlide0.sky[1];
            skySlide0.sR[1].material.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
        }

        if (onMod == 1)
        {
            skySlide00.sky_1.SetActive(true);
            skySlide00.sky_2.SetActive(false);
            skySlide00.sR[0].sprite = skySlide00.sky[0];
            skySlide00.sR[0].material.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
            skySlide00.sR[1].sprite = skySlide00.sky[1];
            skySlide00.sR[1].material.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
        }
    }

    void Update()
    {
        
    }

    /// <summary>
    /// Repeats the reset from Start for the kept mode, with modes 0 and 2 sharing one branch.
    /// </summary>
    public void RestartSky()
    {
        if (onMod == 2 || onMod == 0)
        {
            skySlide0.sky_1.SetActive(true);
            skySlide0.sky_2.SetActive(false);
            skySlide0.sR[0].sprite = skySlide0.sky[0];
            skySlide0.sR[0].material.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
            skySlide0.sR[1].sprite = skySlide0.sky[1];
            skySlide0.sR[1].material.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
        }

        if (onMod == 1)
        {
            skySlide00.sky_1.SetActive(true);
            skySlide00.sky_2.SetActive(false);
            skySlide00.sR[0].sprite = skySlide00.sky[0];
            skySlide00.sR[0].material.color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
            skySlide00.sR[1].sprite = skySlide00.sky[1];
            skySlide00.sR[1].material.color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
        }
    }
}
