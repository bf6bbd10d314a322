/*
 * Sells five upgrade levels of a power-up for 10,000, 25,000, 50,000, 100,000 and 150,000 coins,
 * keeping the level under "uplvl2" and a seconds value under "secondlvl" in PlayerPrefs. Start
 * reads both back and sets the price, level text and button state for the saved level. OnClick
 * opens the confirm menu when GameManager.TotalCredits is enough, or else sets iswork so that
 * Update starts a one-second no-coins coroutine. OnYes, wired to the confirm button, takes the
 * coins, raises and saves the level and moves the price text on; OffVariant, wired to the cancel
 * button, closes the menu without charging.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UpLvlPUSlow : MonoBehaviour {

	/// <summary>
	/// Level bought so far, 0 to 5; a missing "uplvl2" key reads as 0.
	/// </summary>
	public int uplvl2;
	/// <summary>
	/// After each purchase OnYes saves this as the new level plus one, for example 6 at level 5.
	/// </summary>
	public float secondlvl;
	public int costup2;
	public GameObject menuVariant2;
    public GameObject menuFull2;
    public GameObject menuNoCoins2;
    /// <summary>
    /// One confirm flag per level 0 to 4, cleared only in Start and set only by OnClick at the
    /// matching level. As the level never drops, no flag for a higher level can be true when OnYes
    /// runs, so its unchained blocks raise the level by one at most per call.
    /// </summary>
    public bool invis2;
	public bool invis22;
    public bool invis32;
    public bool invis42;
    public bool invis52;

    public Button btnOk2;
    public Button btnNo2;

    /// <summary>
    /// Handshake between OnClick, which raises it on a shortfall, and Update, which starts
    /// NoCoinsCOR from it.
    /// </summary>
    public bool iswork;

    public Text costNumber2;
    public Text indexUp2;
    public Text levelUp2;

    public Button btnUp2;
	// Use this for initialization
	void Start () {
        // For levels 0 to 4 this loaded value is replaced just below from the price table; at
        // level 5 it is kept.
        secondlvl = PlayerPrefs.GetFloat("secondlvl");
		uplvl2 = PlayerPrefs.GetInt("uplvl2");
		invis2 = false;
		invis22 = false;
        invis32 = false;
        invis42 = false;
        invis52 = false;
        iswork = false;
        menuVariant2.SetActive(false);
        menuFull2.SetActive(false);
        menuNoCoins2.SetActive(false);

		// Buttons not assigned in the scene are skipped, so their handlers stay unwired.
		if(btnUp2) {
			btnUp2.onClick.AddListener(() => OnClick());
		}
		if(btnNo2) {
			btnNo2.onClick.AddListener(() => OffVariant());
		}
		if(btnOk2) {
			btnOk2.onClick.AddListener(() => OnYes());
		}
		
		// Sets the price for the next purchase; a saved level of 3 gives costup2 100000 and
		// "100,000 coins".
		if (uplvl2 == 0) {
            secondlvl = 2f;
			indexUp2.text = "+1 second";
			costup2 = 10000;
			costNumber2.text = "10,000 coins";
		}
		if (uplvl2 == 1) {
			secondlvl = 3f;
			indexUp2.text = "+1 second";
			costup2 = 25000;
			costNumber2.text = "25,000 coins";
		}
		if (uplvl2 == 2) {
			secondlvl = 4f;
			indexUp2.text = "+1 second";
			costup2 = 50000;
			costNumber2.text = "50,000 coins";
		}

        if (uplvl2 == 3)
        {
            secondlvl = 5f;
            indexUp2.text = "+1 second";
            costup2 = 100000;
            costNumber2.text = "100,000 coins";
        }

        if (uplvl2 == 4)
        {
            secondlvl = 6f;
            indexUp2.text = "+1 second";
            costup2 = 150000;
            costNumber2.text = "150,000 coins";
        }
        // Full level: the button is disabled and the full menu opened right away, as nothing more
        // can be bought.
        if (uplvl2 == 5)
        {
            costNumber2.text = "Full";
			btnUp2.interactable = false;
			menuFull2.SetActive(true);
		}
		levelUp2.text = "Level: " + uplvl2.ToString() +"/5";
	}

	// Update is called once per frame
	void Update () {

		// iswork is cleared as the notice starts, so one click gives one notice.
		if (iswork) {
			iswork = false;
			StartCoroutine(NoCoinsCOR());
		}
	}

	public void OffVariant() {
		btnUp2.interactable = true;
		menuVariant2.SetActive(false);
        SoundManager.PlaySfx("ButtonPress");

    }

	public void OnClick() {
        SoundManager.PlaySfx("ButtonPress");

        // An affordable click only arms the flag and shows the confirm menu, with btnUp2 off until
        // OffVariant or OnYes turns it back on; the coins are taken later in OnYes.
        if (uplvl2 == 0 && GameManager.TotalCredits >= 10000) {
			invis2 = true;
			btnUp2.interactable = false;
			menuVariant2.SetActive(true);
		}
		if (uplvl2 == 1 && GameManager.TotalCredits >= 25000) {
			invis22 = true;
			btnUp2.interactable = false;
			menuVariant2.SetActive(true);
		}
		if (uplvl2 == 2 && GameManager.TotalCredits >= 50000) {
			invis32 = true;
			btnUp2.interactable = false;
			menuVariant2.SetActive(true);
		}
		if (uplvl2 == 3 && GameManager.TotalCredits >= 100000) {
			invis42 = true;
			btnUp2.interactable = false;
			menuVariant2.SetActive(true);
		}

        if (uplvl2 == 4 && GameManager.TotalCredits >= 150000)
        {
            invis52 = true;
            btnUp2.interactable = false;
            menuVariant2.SetActive(true);
        }

        // Level 5 has no shortfall branch below, so clicking at full level never shows the
        // no-coins menu.
        if (uplvl2 == 5) {
			costNumber2.text = "Full";
			btnUp2.interactable = false;
			menuFull2.SetActive(true);
		}


		// Same thresholds as above with <, so for levels 0 to 4 one click takes exactly one path;
		// level 3 with 90,000 credits raises iswork.
		if (uplvl2 == 0 && GameManager.TotalCredits < 10000) {
			iswork = true; 
		}

        if (uplvl2 == 1 && GameManager.TotalCredits < 25000)
        {
            iswork = true;
        }

        if (uplvl2 == 2 && GameManager.TotalCredits < 50000) {
			iswork = true;
		}
		if (uplvl2 == 3 && GameManager.TotalCredits < 100000) {
			iswork = true;
		}

        if (uplvl2 == 4 && GameManager.TotalCredits < 150000)
        {
            iswork = true;
        }
	}

	public void OnYes() {
		// The credit test is repeated since the balance may change while the confirm menu is open,
		// and the flag makes sure a click at this level came first.
		if (uplvl2 == 0 && GameManager.TotalCredits >= 10000 && invis2) {
            secondlvl = 2f;
            PlayerPrefs.SetFloat("secondlvl", secondlvl);
			costup2 = 10000;
			GameManager.TotalCredits-= costup2;
			// The price text moves straight to the next level's cost, as Start would show it after
			// a restart.
			costNumber2.text = "25,000 coins";
			indexUp2.text = "+1 second";
			uplvl2 = 1;
			PlayerPrefs.SetInt("uplvl2", uplvl2);
			levelUp2.text = "Level: " + uplvl2.ToString()+"/5";
			menuVariant2.SetActive(false);
			btnUp2.interactable = true;
            SoundManager.PlaySfx("Bay");
        }

		if (uplvl2 == 1 && GameManager.TotalCredits >= 25000 && invis22) {
            secondlvl = 3f;
            PlayerPrefs.SetFloat("secondlvl", secondlvl);
			costup2 = 25000;
			GameManager.TotalCredits-= costup2;
			costNumber2.text = "50,000 coins";
			indexUp2.text = "+1 second";
			uplvl2 = 2;
			PlayerPrefs.SetInt("uplvl2", uplvl2);
			levelUp2.text = "Level: " + uplvl2.ToString()+"/5";
			menuVariant2.SetActive(false);
			btnUp2.interactable = true;
            SoundManager.PlaySfx("Bay");
        }

		if (uplvl2 == 2 && GameManager.TotalCredits >= 50000 && invis32) {
            secondlvl = 4f;
            PlayerPrefs.SetFloat("secondlvl", secondlvl);
			costup2 = 50000;
			GameManager.TotalCredits-= costup2;
			costNumber2.text = "100,000 coins";
			indexUp2.text = "+1 second";
			uplvl2 = 3;
			PlayerPrefs.SetInt("uplvl2", uplvl2);
			levelUp2.text = "Level: " + uplvl2.ToString()+"/5";
			menuVariant2.SetActive(false);
			btnUp2.interactable = true;
            SoundManager.PlaySfx("Bay");
        }

		// Trace: at level 3 with 120,000 credits, this block takes 100,000, leaving 20,000, saves
		// secondlvl as 5 and level 4, and shows "150,000 coins".
		if (uplvl2 == 3 && GameManager.TotalCredits >= 100000 && invis42) {
            secondlvl = 5f;
            PlayerPrefs.SetFloat("secondlvl", secondlvl);
			costup2 = 100000;
			GameManager.TotalCredits-= costup2;
			costNumber2.text = "150,000 coins";
			indexUp2.text = "+1 second";
			uplvl2 = 4;
			PlayerPrefs.SetInt("uplvl2", uplvl2);
			levelUp2.text = "Level: " + uplvl2.ToString()+"/5";
			menuVariant2.SetActive(false);
			btnUp2.interactable = true;
            SoundManager.PlaySfx("Bay");
        }

        // The final purchase reaches level 5, so the upgrade button stays off and the full menu
        // replaces the confirm menu.
        if (uplvl2 == 4 && GameManager.TotalCredits >= 150000 && invis52)
        {
            secondlvl = 6f;
            PlayerPrefs.SetFloat("secondlvl", secondlvl);
            costup2 = 150000;
            GameManager.TotalCredits -= costup2;
            costNumber2.text = "Full";
            indexUp2.text = "+1 second";
            uplvl2 = 5;
            PlayerPrefs.SetInt("uplvl2", uplvl2);
            levelUp2.text = "Level: " + uplvl2.ToString() + "/5";
			btnUp2.interactable = false;
			menuVariant2.SetActive(false);
			menuFull2.SetActive(true);
            SoundManager.PlaySfx("Bay");
        }
	}

    /// <summary>
    /// Holds the no-coins menu open for one second of scaled time with the upgrade button off, then
    /// hides it, turns the button back on and clears iswork.
    /// </summary>
    IEnumerator NoCoinsCOR()
    {
		btnUp2.interactable = false;
        menuNoCoins2.SetActive(true);
        SoundManager.PlaySfx("ButtonInvalid");
        yield return new WaitForSeconds(1f);
		btnUp2.interactable = true;
        menuNoCoins2.SetActive(false);
        iswork = false;
    }
}
