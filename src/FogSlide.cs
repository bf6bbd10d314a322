/*
 * Runs one of two fog and camera-saturation transitions when a section starts, chosen by
 * chenge_color. Value 1 lowers the alpha of the yellow fog colour and the saturation, then raises
 * both with a blue colour. Value 2 does the reverse. Each transition has its own flag and pair of
 * counters, and doWork or doWork2 clears them when its second half ends. The main camera is
 * expected to carry a ColorCorrectionCurves component.
 */
using UnityEngine;

public class FogSlide : MonoBehaviour
{
	public int chenge_color;
    float t = 0;
    float t2 = 0;
    float t3 = 0;
    float t4 = 0;
    float minimum = 0f;
    float maximum = 1f;
    bool isWork;
    bool isWork2;
    
    void Start()
    {
        isWork = false;
        isWork2 = false;
        RenderSettings.fogColor = new Color(1f, 0.9f, 0.2f, 1.0f);
    }

    public void RestartRetroFog()
    {
        RenderSettings.fogColor = new Color(1f, 0.9f, 0.2f, 1.0f);
    }

    /// <summary>
    /// Values other than 1 or 2 start nothing; calling again mid-run only sets a flag that is
    /// already set.
    /// </summary>
    public void OnSectionStarted()
	{
		if(chenge_color == 1)
		{
			isWork = true;
		}
		
		if(chenge_color == 2)
		{
			isWork2 = true;
		}
	}
	
	void Update()
    {
        if(isWork == true)
        {
            RenderSettings.fogColor = new Color(1f, 0.9f, 0.2f, Mathf.Lerp(maximum, minimum, t));
			Camera.main.gameObject.GetComponent<UnityStandardAssets.ImageEffects.ColorCorrectionCurves>().saturation = Mathf.Lerp(maximum, minimum, t);
            t += 0.7f * Time.deltaTime;

            // In the first half, t grows 0.7 per second and passes 1 after about 1.4 s; Mathf.Lerp
            // clamps, so the lines above then set alpha and saturation to 0 every frame before
            // these lines overwrite them. In the second half, t2 grows 0.2 per second, so it takes
            // about 5 s.
            if (t > 1)
            {
                RenderSettings.fogColor = new Color(0.2f, 0.9f, 1f, Mathf.Lerp(minimum, maximum, t2));
                Camera.main.gameObject.GetComponent<UnityStandardAssets.ImageEffects.ColorCorrectionCurves>().saturation = Mathf.Lerp(minimum, maximum, t2);
				t2 += 0.2f * Time.deltaTime;
                if (t2 > 1)
                {
                    doWork();
                }
            }
        }
        
        if(isWork2 == true)
        {
            RenderSettings.fogColor = new Color(0.2f, 0.9f, 1f, Mathf.Lerp(maximum, minimum, t3));
            Camera.main.gameObject.GetComponent<UnityStandardAssets.ImageEffects.ColorCorrectionCurves>().saturation = Mathf.Lerp(maximum, minimum, t3);
			t3 += 0.7f * Time.deltaTime;

            if (t3 > 1)
            {
                RenderSettings.fogColor = new Color(1f, 0.9f, 0.2f, Mathf.Lerp(minimum, maximum, t4));
                 Camera.main.gameObject.GetComponent<UnityStandardAssets.ImageEffects.ColorCorrectionCurves>().saturation = Mathf.Lerp(minimum, maximum, t4);
                t4 += 0.2f * Time.deltaTime;
                if (t4 > 1)
                {
                    doWork2();
                }
            }
        }
    }
    /// <summary>
    /// Zeroing both counters lets the next section start replay the transition from alpha 1.
    /// </summary>
    public void doWork()
    {
        t= 0;
        t2 = 0;
        isWork = false;
    }
    public void doWork2()
    {
        t3 = 0;
        t4 = 0;
        isWork2 = false;
    }
}
