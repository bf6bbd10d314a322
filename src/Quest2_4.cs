/*
 * Shows the fourth collection mission. Each frame until doWork clears isWork23, Update compares
 * the collected count stored in PlayerPrefs with colPowerUpm4 and sets the panel's color and
 * status text. On completion it enables the button once. OnClick grants creditBonus3, saves mis2m4
 * and writes zero to the shared count, and a saved mis2m4 deactivates mission2m4.
 */
using UnityEngine;
using UnityEngine.UI;

public class Quest2_4 : MonoBehaviour
{
    public Text statusText3;
    public Image imgQuest3;

    public AudioClip pressQuest3;
    public Button compl3;
    public float colPowerUpm4;
    public int creditBonus3;

    public GameObject mission2m4;

    public PlayerControl pC;

    public bool mis2m4 = false;

    bool active23;

    bool isWork23;
    bool isWork223;

    public int col;
    // Start is called before the first frame update
    void Start()
    {
        statusText3.text = PlayerPrefs.GetString("statusText3");
        mis2m4 = PlayerPrefsX.GetBool("mis2m4");
        compl3.enabled = !compl3.enabled;
        isWork23 = true;
    }
    public void Record()
    {
    }

    // Update is called once per frame
    void Update()
    {

        if (isWork23 == true)
        {
            // Read until the mission completes, so another panel's claim, which resets this shared
            // value, cannot take back a reward already shown.
            col = PlayerPrefs.GetInt("colected");
            if (col >= colPowerUpm4 && mis2m4 == false)
            {
                compl3.enabled = !compl3.enabled;
                imgQuest3.color = new Color32(13, 64, 6, 124);
                statusText3.text = "Mission Complated";
                PlayerPrefs.SetString("statusText3", "Mission Complated");
                doWork();
            }

            // While the count is below the goal, the red color and the not complete text are
            // rewritten every frame, for example with col 3 and colPowerUpm4 8.
            if (col < colPowerUpm4)
            {
                imgQuest3.color = new Color32(64, 6, 6, 124);
                statusText3.text = "Mission not Complete";
            }

            if (col >= colPowerUpm4 && mis2m4 == true)
            {
                doWork();
            }
        }
        // This runs every frame even after polling stops, so the panel hides on the next Update
        // after OnClick sets the flag.
        if (mis2m4 == true)
        {
            mission2m4.SetActive(false);
        }
    }
    public void doWork()
    {

        isWork23 = false;
    }
    public void OnClick()
    {
        if (col >= colPowerUpm4)
        {
            GameManager.TotalCredits += creditBonus3;
            SoundManager.PlaySfx("Mis_complate");
            mis2m4 = true;
            PlayerPrefsX.SetBool("mis2m4", mis2m4);
            pC.colected = 0;
            PlayerPrefs.SetInt("colected", 0);
        }

    }
}
