/*
 * Cross-fades sun[0] on sR[0] out and sun[1] on sR[1] in once a section starts, then resets. t and
 * t2 are static and shared by every SunSlide instance. doWork zeroes them and clears the flag so
 * the next section replays the fade.
 */
using UnityEngine;

public class SunSlide : MonoBehaviour
{
    public SpriteRenderer[] sR = new SpriteRenderer[2];
    public Sprite[] sun = new Sprite[2];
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
            sR[0].sprite = sun[0];
            sR[0].material.color = new Color(1f, 1f, 1f, Mathf.Lerp(maximum, minimum, t));
            t += 0.1f * Time.deltaTime;

            // At these rates t2 passes 1 after 5 s, when t is about 0.5. At that point sR[0]
            // alpha, Lerp(1, -1, 0.5), is 0 and sR[1] alpha has reached 1.
            if (t > 0)
            {
                // The second sprite fades in on sR[1] while sR[0] fades out, as in SkySlide.
                sR[1].sprite = sun[1];
                sR[1].material.color = new Color(1f, 1f, 1f, Mathf.Lerp(minimum, maximum, t2));
                t2 += 0.2f * Time.deltaTime;
                if (t2 > 1)
                {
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
