/*
 * Cross-fades the sky from sky[0] on sR[0] to sky[1] on sR[1] when a section starts. It turns
 * sky_2 on during the fade and sky_1 off at the end. t and t2 are static, so every SkySlide
 * instance shares them, and doWork zeroes them.
 */
using UnityEngine;

public class SkySlide : MonoBehaviour
{
    public SpriteRenderer[] sR = new SpriteRenderer[2];
    public Sprite[] sky = new Sprite[5];
    public GameObject sky_1;
	public GameObject sky_2;
    static float t = 0;
    static float t2 = 0;
    float minimum = -1f;
    float maximum = 1f;
    bool isWork;
    
    void Start()
    {
        isWork = false;
    }
    public void OnSectionStarted()
	{
			isWork = true;
	}

    void Update()
    {
        if (isWork == true)
        {
            sR[0].sprite = sky[0];
            sR[0].material.color = new Color(1f, 1f, 1f, Mathf.Lerp(maximum, minimum, t));
            t += 0.1f * Time.deltaTime;

            // t passes 0 on the first frame, so both fades run together. The alpha of sR[1] goes
            // from -1 to 1 as t2 grows 0.2 per second and reaches 1 after 5 s. By then t is about
            // 0.5, which leaves the alpha of sR[0] near 0.
            if (t > 0)
            {
				sky_2.SetActive(true);
                sR[1].sprite = sky[1];
                sR[1].material.color = new Color(1f, 1f, 1f, Mathf.Lerp(minimum, maximum, t2));
                t2 += 0.2f * Time.deltaTime;
                if (t2 > 1)
                {
					sky_1.SetActive(false);
                    doWork();
                }
            }
        }
    }
    public void doWork()
    {
        t= 0;
        t2 = 0;
        isWork = false;
    }
}
