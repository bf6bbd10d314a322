/*
 * Grants coins for watching a rewarded video ad. Start hooks the Button on the same object to
 * ShowRewardedAd, which shows the "rewardedVideo" placement when it is ready, and HandleShowResult
 * pays out only when the ad finished.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class CoinForAds : MonoBehaviour {

    public Button m_Button;
    public string message;
    public int coin = 1500;

    void Start()
    {
        m_Button = GetComponent<Button>();
        if (m_Button)
            m_Button.onClick.AddListener(ShowRewardedAd);
    }

    public void ShowRewardedAd()
    {
        SoundManager.PlaySfx("ButtonPress");

        // If the ad is not ready, the click only plays the sound; nothing is queued or retried.
        if (Advertisement.IsReady("rewardedVideo"))
        {
            var options = new ShowOptions { resultCallback = HandleShowResult };
            Advertisement.Show("rewardedVideo", options);
        }
    }

    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                GameManager.TotalCredits += coin;
                Invoke("ShowMessage", 1f);

                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
    void ShowMessage()
    {
        // The parts are joined with no separator, so message needs its own trailing space; with
        // the default coin value the text ends "1500 COINS!".
        GameManager.ShowInfo(message + coin + " COINS!");
    }

}
