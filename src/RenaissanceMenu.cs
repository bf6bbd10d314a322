/*
 * Revive screen offering two ways to continue: watching a rewarded ad or spending coinreanim
 * coins, each allowed five times. The use counts are stored in PlayerPrefs as floats, read in
 * Start to enable or grey out the buttons, and incremented after each successful revive. Both
 * paths call GameManager.OnReanimGame and then start Wat2, and status messages are written into
 * obj1 and obj2.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class RenaissanceMenu : MonoBehaviour
{
    public Button btn1, btn2, btn3;
    public Text obj1, obj2;
    public float pressbtnADS, pressbtnCoin;
    public int coinreanim = 25000;

    void Start()
    {
        // Missing keys read as 0, so a new player starts with all five uses of each option.
        pressbtnADS = PlayerPrefs.GetFloat("pressbtnADS");
        pressbtnCoin = PlayerPrefs.GetFloat("pressbtnCoin");
		if(btn3)
			btn3.onClick.AddListener(PressBtn3);

        // Green when usable, grey once five ad revives have been used; the coin button below works
        // the same way with orange.
        if (pressbtnADS < 5)
        {
            btn1.interactable = true;
            btn1.image.color = new Color32(46, 204, 113, 255);
        }

        if (pressbtnADS >= 5)
        {
            btn1.interactable = false;
            btn1.image.color = new Color32(88, 88, 88, 255);
        }

        if (pressbtnCoin < 5)
        {
            btn2.interactable = true;
            btn2.image.color = new Color32(230, 126, 34, 255);
        }

        if (pressbtnCoin >= 5)
        {
            btn2.interactable = false;
            btn2.image.color = new Color32(88, 88, 88, 255);
        }

        btn3.interactable = true;
    }

    public void PressBtn3()
    {
        SoundManager.PlaySfx("ButtonPress");
        // Restores both labels, replacing any "Not enough coins" or "No internet" message.
        obj2.fontSize = 45;
        obj2.text = "View ads";
        obj1.fontSize = 45;
        obj1.text = "25,000 coins";
        StartCoroutine(Wat2());
    }


    public void ShowDefaultAd()
    {

        if (!Advertisement.IsReady())
        {
            print("Ads not ready for default placement");
            return;
        }

        Advertisement.Show();
    }

    public void ShowRewardedAd()
    {
        // Without a connection only the warning is shown, because the ad branch below also
        // requires reachability.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            StartCoroutine(NotInternet());
        }
        if (pressbtnADS < 5 && Application.internetReachability != NetworkReachability.NotReachable)
        {
            SoundManager.PlaySfx("ButtonPress");
            btn1.image.color = new Color32(46, 204, 113, 255);
            // If the rewarded placement is not ready, the press only plays the sound and sets the
            // color.
            if (Advertisement.IsReady("rewardedVideo"))
            {
                // The other buttons stay disabled while the ad plays and are re-enabled in
                // HandleShowResult for every outcome.
                btn2.interactable = false;
                btn3.interactable = false;
                var options = new ShowOptions {resultCallback = HandleShowResult};
                Advertisement.Show("rewardedVideo", options);
            }
        }

        if (pressbtnADS >= 5)
        {
            btn1.interactable = false;
            btn1.image.color = new Color32(88, 88, 88, 255);
        }
    }

    /// <summary>
    /// Only a finished ad counts toward the limit and triggers the revive; a skipped or failed ad
    /// just re-enables the other two buttons.
    /// </summary>
    void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                btn2.interactable = true;
                btn3.interactable = true;
                pressbtnADS++;
                PlayerPrefs.SetFloat("pressbtnADS", pressbtnADS);

                obj2.fontSize = 45;
                obj2.text = "View ads";
                obj1.fontSize = 45;
                obj1.text = "25,000 coins";
                GameManager.OnReanimGame();
                StartCoroutine(Wat2());
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                btn2.interactable = true;
                btn3.interactable = true;
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                btn2.interactable = true;
                btn3.interactable = true;
                break;
        }
    }

    public void CoinsReanim()
    {
        // With too few credits only the warning appears and nothing is spent or counted.
        if (pressbtnCoin < 5 && GameManager.TotalCredits < coinreanim)
        {
            StartCoroutine(NotCoins());
        }

        if (pressbtnCoin < 5 && GameManager.TotalCredits >= coinreanim)
        {
            SoundManager.PlaySfx("ButtonPress");
            btn2.image.color = new Color32(230, 126, 34, 255);
            pressbtnCoin ++;
            PlayerPrefs.SetFloat("pressbtnCoin", pressbtnCoin);

            // At the default price, 30,000 credits leave 5,000 after one revive.
            GameManager.TotalCredits -= coinreanim;

            obj2.fontSize = 45;
            obj2.text = "View ads";
            obj1.fontSize = 45;
            obj1.text = "25,000 coins";
            GameManager.OnReanimGame();
            StartCoroutine(Wat2());
        }

        // Checked after the increment, so the fifth purchase greys the button at once.
        if (pressbtnCoin >= 5)
        {
            btn2.interactable = false;
            btn2.image.color = new Color32(88, 88, 88, 255);
        }
    }

    IEnumerator NotCoins()
    {
        SoundManager.PlaySfx("ButtonInvalid");
        obj1.fontSize = 45;
        // Written into the coin label, while the internet warning below goes into the ad label.
        obj1.text = "Not enough coins!";
        yield break;
    }
    IEnumerator NotInternet()
    {
        SoundManager.PlaySfx("ButtonInvalid");
        obj2.fontSize = 45;
        obj2.text = "No internet connection!";
        yield break;
    }
    /// <summary>
    /// Locks all three buttons for two seconds after a revive to block repeat presses; a revive
    /// that has reached its limit of five stays locked.
    /// </summary>
    IEnumerator Wat2()
    {
        btn1.interactable = false;
        btn2.interactable = false;
        btn3.interactable = false;
        yield return new WaitForSeconds(2);
        btn1.interactable = pressbtnADS < 5;
        btn2.interactable = pressbtnCoin < 5;
        btn3.interactable = true;
    }
}
