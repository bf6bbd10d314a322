using SimpleTween;
using UnityEngine;
using UnityEngine.UI;

public class RecordHUD : MonoBehaviour
{
    private CanvasGroup canvasGroup;
    private Text recordText;
    private Text recordTextHard;

    /// <summary>
    /// Needs children named "RecordMeters" and "RecordMetersHard", each with a Text.
    /// </summary>
    private void Start()
    {
        canvasGroup = GetComponent<CanvasGroup>();
        recordText = transform.Find("RecordMeters").GetComponent<Text>();
        recordTextHard = transform.Find("RecordMetersHard").GetComponent<Text>();
    }

    /// <summary>
    /// Rounds up every frame, so 12.1 shows as "13 m".
    /// </summary>
    private void Update()
    {
        recordText.text = Mathf.CeilToInt(GameManager.RecordDistance) + " m";
        recordTextHard.text = Mathf.CeilToInt(GameManager.RecordDistanceHard) + " m";
    }

    /// <summary>
    /// Position always restarts from (-80, 0); alpha fades from its current value.
    /// </summary>
    public void Show()
    {
        var rect = canvasGroup.GetComponent<RectTransform>();
        Vector2 getter() => new Vector2(-80, 0);
        void setterx(Vector2 x) => rect.anchoredPosition = x;
        SimpleTweener.AddTween(getter, setterx, Vector2.zero, 0.5f);
        float getterr() => canvasGroup.alpha;
        void setter(float x) => canvasGroup.alpha = x;
        SimpleTweener.AddTween(getterr, setter, 1, 0.5f);
    }

    /// <summary>
    /// Mirrors Show with EaseIn; position jumps to zero before sliding out.
    /// </summary>
    public void Hide()
    {
        var rect = canvasGroup.GetComponent<RectTransform>();
        Vector2 Getter() => Vector2.zero;
        void Setterx(Vector2 x) => rect.anchoredPosition = x;
        SimpleTweener.AddTween(Getter, Setterx, new Vector2(-80, 0), 0.5f).Ease(Easing.EaseIn);
        float Getterr() => canvasGroup.alpha;
        void Setter(float x) => canvasGroup.alpha = x;
        SimpleTweener.AddTween(Getterr, Setter, 0, 0.5f).Ease(Easing.EaseIn);
    }

    /// <summary>
    /// Only the normal-mode record label pulses, after a 0.1s delay.
    /// </summary>
    public void OnNewRecord()
    {
        var recordRect = recordText.GetComponent<RectTransform>();
        Vector3 getTransform() => recordRect.localScale;
        void setTransform(Vector3 t) => recordRect.localScale = t;
        SimpleTweener.AddTween(getTransform, setTransform, 1.5f * Vector3.one, 0.5f).Delay(0.1f).Ease(Easing.EaseKick);
    }
}
