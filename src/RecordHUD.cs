/*
 * Shows the best distance for the normal and hard modes, refreshed every frame from GameManager,
 * and animates the panel in and out. Show and Hide run half-second position and alpha tweens on
 * the same RectTransform and CanvasGroup. OnNewRecord pulses only the normal-mode record text.
 */
using SimpleTween;
using UnityEngine;
using UnityEngine.UI;

public class RecordHUD : MonoBehaviour
{
    private CanvasGroup canvasGroup;
    private Text recordText;
    private Text recordTextHard;

    private void Start()
    {
        canvasGroup = GetComponent<CanvasGroup>();
        // Child objects named RecordMeters and RecordMetersHard must exist under this object.
        recordText = transform.Find("RecordMeters").GetComponent<Text>();
        recordTextHard = transform.Find("RecordMetersHard").GetComponent<Text>();
    }

    private void Update()
    {
        // Rounds up, so a record of 12.1 reads "13 m".
        recordText.text = Mathf.CeilToInt(GameManager.RecordDistance) + " m";
        recordTextHard.text = Mathf.CeilToInt(GameManager.RecordDistanceHard) + " m";
    }

    public void Show()
    {
        var rect = canvasGroup.GetComponent<RectTransform>();
        // The start is a fixed offset 80 units left, so the slide begins there whatever the
        // current position.
        Vector2 startPosition() => new Vector2(-80, 0);
        void setPosition(Vector2 x) => rect.anchoredPosition = x;
        SimpleTweener.AddTween(startPosition, setPosition, Vector2.zero, 0.5f);
        float alpha() => canvasGroup.alpha;
        void setAlpha(float x) => canvasGroup.alpha = x;
        SimpleTweener.AddTween(alpha, setAlpha, 1, 0.5f);
    }

    public void Hide()
    {
        var rect = canvasGroup.GetComponent<RectTransform>();
        Vector2 dockedPosition() => Vector2.zero;
        void setPosition(Vector2 x) => rect.anchoredPosition = x;
        // Mirrors Show with ease-in, ending at the same left offset with zero alpha.
        SimpleTweener.AddTween(dockedPosition, setPosition, new Vector2(-80, 0), 0.5f).Ease(Easing.EaseIn);
        float alpha() => canvasGroup.alpha;
        void setAlpha(float x) => canvasGroup.alpha = x;
        SimpleTweener.AddTween(alpha, setAlpha, 0, 0.5f).Ease(Easing.EaseIn);
    }

    public void OnNewRecord()
    {
        var recordRect = recordText.GetComponent<RectTransform>();
        Vector3 getScale() => recordRect.localScale;
        void setScale(Vector3 t) => recordRect.localScale = t;
        // Waits 0.1 seconds, then tweens the scale toward 1.5 times normal.
        SimpleTweener.AddTween(getScale, setScale, 1.5f * Vector3.one, 0.5f).Delay(0.1f).Ease(Easing.EaseKick);
    }
}
