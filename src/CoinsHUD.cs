/*
 * Shows the player's total credits and slides the panel in or out while fading it; Show and Hide
 * each run a position tween and an alpha tween together over half a second.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine.UI;

public class CoinsHUD : MonoBehaviour {
  CanvasGroup canvasGroup;
  Text recordText;

  void Start() {
    // Show and Hide use these cached references, so they must not be called before Start has run.
    canvasGroup = GetComponent<CanvasGroup>();
    recordText = transform.Find("RecordCoins").GetComponent<Text>();
  }

  void Update() {
    // Rounds up every frame, so 12.2 credits display as 13.
    recordText.text = Mathf.CeilToInt(GameManager.TotalCredits).ToString();
  }

  public void Show() {
    RectTransform rect = canvasGroup.GetComponent<RectTransform>();

    // The position getter returns the fixed offset rather than the panel's current position.
    SimpleTween.SimpleTweener.AddTween(() => {
      return new Vector2(-80, 0);
    }, x => {
      rect.anchoredPosition = x;
    }, Vector2.zero, 0.5f);

    SimpleTween.SimpleTweener.AddTween(() => {
      return canvasGroup.alpha;
    }, x => {
      canvasGroup.alpha = x;
    }, 1f, 0.5f);
  }

  public void Hide() {
    RectTransform rect = canvasGroup.GetComponent<RectTransform>();

    SimpleTween.SimpleTweener.AddTween(() => {
      return Vector2.zero;
    }, x => {
      rect.anchoredPosition = x;
    }, new Vector2(-80, 0), 0.5f).Ease(SimpleTween.Easing.EaseIn);

    SimpleTween.SimpleTweener.AddTween(() => {
      return canvasGroup.alpha;
    }, x => {
      canvasGroup.alpha = x;
    }, 0f, 0.5f).Ease(SimpleTween.Easing.EaseIn);
  }

  public void OnNewRecord() {
    RectTransform recordRect = recordText.GetComponent<RectTransform>();

    SimpleTween.SimpleTweener.AddTween( () => {
      return recordRect.localScale;
    }, x => {
      recordRect.localScale = x;
    }, 1.5f * Vector3.one, 0.5f).Delay(0.1f).Ease(SimpleTween.Easing.EaseKick);
  }
}
