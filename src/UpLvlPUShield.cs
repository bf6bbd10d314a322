/*
 * Runs a five-level upgrade shop for one power-up, priced 10,000, 25,000, 50,000, 100,000 and
 * 150,000 coins, with the level and a seconds value kept in PlayerPrefs under "uplvl3" and
 * "secondlvl3". Start restores the level and fills in the price and level texts. A click on the
 * upgrade button either opens the confirm menu, when GameManager.TotalCredits covers the current
 * price, or raises iswork so Update runs a one-second no-coins notice. The confirm button calls
 * OnYes, which charges the price, saves the next level and shows the next price; at level 5 the
 * full menu shows and the upgrade button stays off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UpLvlPUShield : MonoBehaviour {

	/// <summary>
	/// Current level, 0 to 5. PlayerPrefs.GetInt returns 0 for a key never saved, so a new player
	/// starts at level 0.
	/// </summary>
	public int uplvl3;
	/// <summary>
	/// Seconds value tied to the level; each purchase in OnYes saves the new level plus one, so
	/// reaching level 3 saves 4.
	/// </summary>
	public float secondlvl3;
	public int costup3;
	public GameObject menuVariant3;
    public GameObject menuFull3;
    public GameObject menuNoCoins3;
	/// <summary>
	/// Confirm flags, one per level 0 to 4. Each is set only by OnClick at its own level and read
	/// by OnYes, and Start is the only place that clears them. A flag can be set only once its
	/// level is reached, and levels only rise, so one OnYes call moves up at most one level even
	/// though its blocks are not joined with else.
	/// </summary>
	public bool invis3;
	public bool invis23;
    public bool invis33;
    public bool invis43;
    public bool invis53;

    public Button btnOk3;
    public Button btnNo3;

    /// <summary>
    /// Set by OnClick when credits fall short; Update reads it on the next frame and starts
    /// NoCoinsCOR.
    /// </summary>
    public bool iswork;

    public Text costNumber3;
    public Text indexUp3;
    public Text levelUp3;

    public Button btnUp3;
	// Use this for initialization
	void Start () {
		// Loaded here, but for levels 0 to 4 the branches below overwrite it from the table; only
		// at level 5 does the loaded value stay.
		secondlvl3 = PlayerPrefs.GetFloat("secondlvl3");
		uplvl3 = PlayerPrefs.GetInt("uplvl3");
		invis3 = false;
		invis23 = false;
        invis33 = false;
        invis43 = false;
        invis53 = false;
        iswork = false;
        menuVariant3.SetActive(false);
        menuFull3.SetActive(false);
        menuNoCoins3.SetActive(false);

		// Listeners are added only for buttons assigned in the scene, so a missing button just
		// leaves its handler unwired.
		if(btnUp3) {
			btnUp3.onClick.AddListener(() => OnClick());
		}
		if(btnNo3) {
			btnNo3.onClick.AddListener(() => OffVariant());
		}
		if(btnOk3) {
			btnOk3.onClick.AddListener(() => OnYes());
		}	
		// Price table for the level reached so far; for example, level 2 sets costup3 to 50000 and
		// shows "50,000 coins".
		if (uplvl3 == 0) {
			secondlvl3 = 2f;
			indexUp3.text = "+1 second";
			costup3 = 10000;
			costNumber3.text = "10,000 coins";
		}
		if (uplvl3 == 1) {
			secondlvl3 = 3f;
			indexUp3.text = "+1 second";
			costup3 = 25000;
			costNumber3.text = "25,000 coins";
		}
		if (uplvl3 == 2) {
			secondlvl3 = 4f;
			indexUp3.text = "+1 second";
			costup3 = 50000;
			costNumber3.text = "50,000 coins";
		}

        if (uplvl3 == 3)
        {
            secondlvl3 = 5f;
            indexUp3.text = "+1 second";
            costup3 = 100000;
            costNumber3.text = "100,000 coins";

        }

        if (uplvl3 == 4)
        {
            secondlvl3 = 6f;
            indexUp3.text = "+1 second";
            costup3 = 150000;
            costNumber3.text = "150,000 coins";
        }

        // Nothing is left to buy at level 5, so the button is switched off and the full menu is
        // shown from the start.
        if (uplvl3 == 5)
        {
            costNumber3.text = "Full";
			btnUp3.interactable = false;
			menuFull3.SetActive(true);
		}
		levelUp3.text = "Level: " + uplvl3.ToString()+"/5";
	}
	// Update is called once per frame
	void Update () {
        // iswork is cleared as the notice starts, so one click gives one notice.
        if (iswork)
        {
            iswork = false;
            StartCoroutine(NoCoinsCOR());
        }
    }
	public void OffVariant() {
		btnUp3.interactable = true;
		menuVariant3.SetActive(false);
        SoundManager.PlaySfx("ButtonPress");
    }

	public void OnClick() {
        SoundManager.PlaySfx("ButtonPress");
               
        // An affordable branch only arms its level's flag and opens the confirm menu; no coins
        // change hands until OnYes. Turning btnUp3 off blocks further clicks while the menu is
        // open, and OffVariant or OnYes turn it back on.
        if (uplvl3 == 0 && GameManager.TotalCredits >= 10000) {
            invis3 = true;
            btnUp3.interactable = false;
            menuVariant3.SetActive(true);
        }

        if (uplvl3 == 1 && GameManager.TotalCredits >= 25000) {
			invis23 = true;
			btnUp3.interactable = false;
			menuVariant3.SetActive(true);
		}
		if (uplvl3 == 2 && GameManager.TotalCredits >= 50000) {
            invis33 = true;
            btnUp3.interactable = false;
			menuVariant3.SetActive(true);
		}

        if (uplvl3 == 3 && GameManager.TotalCredits >= 100000)
        {
            invis43 = true;
            btnUp3.interactable = false;
            menuVariant3.SetActive(true);
        }

        if (uplvl3 == 4 && GameManager.TotalCredits >= 150000)
        {
            invis53 = true;
            btnUp3.interactable = false;
            menuVariant3.SetActive(true);
        }

        // No shortfall branch below checks level 5, so a click at full level never starts the
        // no-coins notice.
        if (uplvl3 == 5) {
            costNumber3.text = "Full";
			btnUp3.interactable = false;
			menuFull3.SetActive(true);
		}

        // These mirror the branches above with < in place of >=, so at levels 0 to 4 each click
        // takes exactly one of the two paths; level 1 with 20,000 credits sets iswork.
        if (uplvl3 == 0 && GameManager.TotalCredits < 10000)
        {
            iswork = true; 
        }

        if (uplvl3 == 1 && GameManager.TotalCredits < 25000)
        {
            iswork = true;
        }

        if (uplvl3 == 2 && GameManager.TotalCredits < 50000)
        {
            iswork = true;
        }

        if (uplvl3 == 3 && GameManager.TotalCredits < 100000)
        {
            iswork = true;
        }

        if (uplvl3 == 4 && GameManager.TotalCredits < 150000)
        {
            iswork = true;
        }
	}

	public void OnYes() {
		// Credits are checked again because they can change between the click and the confirm;
		// without the flag, a confirm with no matching click would do nothing.
		if (uplvl3 == 0 && GameManager.TotalCredits >= 10000 && invis3) {
			secondlvl3 = 2f;
			PlayerPrefs.SetFloat("secondlvl3",secondlvl3);
			costup3 = 10000;
			GameManager.TotalCredits-= costup3;
			// The text already names the next level's price, the same one Start shows for level 1.
			costNumber3.text = "25,000 coins";
			indexUp3.text = "+1 second";
			uplvl3 = 1;
			PlayerPrefs.SetInt("uplvl3", uplvl3);
			levelUp3.text = "Level: " + uplvl3.ToString()+"/5";
			menuVariant3.SetActive(false);
			btnUp3.interactable = true;
            SoundManager.PlaySfx("Bay");
        }

		if (uplvl3 == 1 && GameManager.TotalCredits >= 25000 && invis23) {
			secondlvl3 = 3f;
			PlayerPrefs.SetFloat("secondlvl3",secondlvl3);
			costup3 = 25000;
			GameManager.TotalCredits-= costup3;
			costNumber3.text = "50,000 coins";
			indexUp3.text = "+1 second";
			uplvl3 = 2;
			PlayerPrefs.SetInt("uplvl3", uplvl3);
			levelUp3.text = "Level: " + uplvl3.ToString()+"/5";
			menuVariant3.SetActive(false);
			btnUp3.interactable = true;
            SoundManager.PlaySfx("Bay");
		}
		// Trace: at level 2 with 60,000 credits after a click, this block takes 50,000, leaving
		// 10,000, saves secondlvl3 as 4 and level 3, and shows "100,000 coins".
		if (uplvl3 == 2 && GameManager.TotalCredits >= 50000 && invis33) {
			secondlvl3 = 4f;
            PlayerPrefs.SetFloat("secondlvl3",secondlvl3);
			costup3 = 50000;
			GameManager.TotalCredits-= costup3;
			costNumber3.text = "100,000 coins"; 
			indexUp3.text = "+1 second";
			uplvl3 = 3;
			PlayerPrefs.SetInt("uplvl3", uplvl3);
			levelUp3.text = "Level: " + uplvl3.ToString()+"/5";
			menuVariant3.SetActive(false);
			btnUp3.interactable = true;
            SoundManager.PlaySfx("Bay");
        }

        if (uplvl3 == 3 && GameManager.TotalCredits >= 100000 && invis43)
        {
            secondlvl3 = 5f;
            PlayerPrefs.SetFloat("secondlvl3", secondlvl3);
            costup3 = 100000;
            GameManager.TotalCredits -= costup3;
            costNumber3.text = "150,000 coins";
            indexUp3.text = "+1 second";
            uplvl3 = 4;
            PlayerPrefs.SetInt("uplvl3", uplvl3);
            levelUp3.text = "Level: " + uplvl3.ToString() + "/5";
            menuVariant3.SetActive(false);
            btnUp3.interactable = true;
            SoundManager.PlaySfx("Bay");
        }

        // The last step reaches level 5, so instead of turning the upgrade button back on it keeps
        // it off and shows the full menu.
        if (uplvl3 == 4 && GameManager.TotalCredits >= 150000 && invis53)
        {
            secondlvl3 = 6f;
            PlayerPrefs.SetFloat("secondlvl3", secondlvl3);
            costup3 = 150000;
            GameManager.TotalCredits -= costup3;
            costNumber3.text = "Full";
            indexUp3.text = "+1 second";
            uplvl3 = 5;
            PlayerPrefs.SetInt("uplvl3", uplvl3);
            levelUp3.text = "Level: " + uplvl3.ToString() + "/5";
			btnUp3.interactable = false;
			menuVariant3.SetActive(false);
			menuFull3.SetActive(true);
            SoundManager.PlaySfx("Bay");
        }

    }
    /// <summary>
    /// Shows the no-coins menu for one second of scaled game time, since WaitForSeconds follows
    /// Time.timeScale, with the upgrade button off meanwhile, then restores both and clears iswork.
    /// </summary>
    IEnumerator NoCoinsCOR()
    {
        btnUp3.interactable = false;
        menuNoCoins3.SetActive(true);
        SoundManager.PlaySfx("ButtonInvalid");
        yield return new WaitForSeconds(1f);
        btnUp3.interactable = true;
        menuNoCoins3.SetActive(false);
        iswork = false;
    }
}
