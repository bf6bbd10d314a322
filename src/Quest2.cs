/*
 * Runs one collection mission panel. While polling is on, Update reads the shared collected count
 * from PlayerPrefs and shows the panel red or green against colPowerUp, until doWork stops the
 * polling once the goal is met. OnClick pays creditBonus3, saves mis2m1 and zeroes the count in
 * both PlayerControl and PlayerPrefs, and a saved claim hides mission2.
 */
using UnityEngine;
using UnityEngine.UI;

public class Quest2 : MonoBehaviour
{
    public Text statusText3;
    public Image imgQuest3;

    public AudioClip pressQuest3;
    public Button compl3;
    public float colPowerUp;
    public int creditBonus3;

    public GameObject mission2;

    public PlayerControl pC;

    public bool mis2m1 = false;

    bool active23;

    bool isWork23;
    bool isWork223;

    public int col;
    // Start is called before the first frame update
    void Start()
    {
        statusText3.text = PlayerPrefs.GetString("statusText3");
        mis2m1 = PlayerPrefsX.GetBool("mis2m1");
        // Flips whatever enabled state the scene gave the button, and the completion branch in
        // Update flips it back. A button enabled in the scene therefore starts disabled and
        // becomes enabled when the goal is reached.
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
            // col is an int compared with a float goal. With colPowerUp 10, col 9 keeps the panel
            // red and col 10 turns it green. This branch runs once, because doWork follows it.
            if (col >= colPowerUp && mis2m1 == false)
            {
                compl3.enabled = !compl3.enabled;
                imgQuest3.color = new Color32(13, 64, 6, 124);
                statusText3.text = "Mission Complated";
                PlayerPrefs.SetString("statusText3", "Mission Complated");
                doWork();
            }

            if (col < colPowerUp)
            {
                imgQuest3.color = new Color32(64, 6, 6, 124);
                statusText3.text = "Mission not Complete";
            }

            if (col >= colPowerUp && mis2m1 == true)
            {
                doWork();
            }
        }
        if (mis2m1 == true)
        {
            mission2.SetActive(false);
        }
    }
    public void doWork()
    {

        isWork23 = false;
    }
    public void OnClick()
    {
        if (col >= colPowerUp)
        {
            GameManager.TotalCredits += creditBonus3;
            SoundManager.PlaySfx("Mis_complate");
            mis2m1 = true;
            PlayerPrefsX.SetBool("mis2m1", mis2m1);
            pC.colected = 0;
            PlayerPrefs.SetInt("colected", 0);
        }

    }
}
