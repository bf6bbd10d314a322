using UnityEngine;

public class SlideMotion : MonoBehaviour
{
    private Vector3 startPos;
    private float phase;


    void Awake()
    {
        startPos = transform.localPosition;
        // A random starting phase keeps copies from moving in step.
        phase = Random.value;
    }

    public Vector3 offset = Vector3.up;
    public float cycleTime = 4f;
    // Must go from 0 to 0.5 to 1, and have a linear tangent on either side of 0.5
    public AnimationCurve motionCurve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(.5f, 1f), new Keyframe(1f, 0f));

    void Update()
    {
        // Limit to 1, because we don't want to go faster just because player does

        float playerSpeed = Mathf.Min(1f, GameManager.Player.SpeedMultiplier);

        // At speed 1 one full cycle takes cycleTime seconds. With 4 s, the furthest offset is
        // reached at 2 s. Repeat wraps the phase into [0, 1).
        phase += playerSpeed * Time.deltaTime / cycleTime;
        phase = Mathf.Repeat(phase,1f);
        float phase01 = motionCurve.Evaluate(phase);

        transform.localPosition = Vector3.Lerp(startPos, startPos + offset, phase01);
    }

   
}
