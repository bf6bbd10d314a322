/*
 * Drives the third collection mission panel. Update polls the stored collected count every frame
 * and shows the goal as unmet (red) below colPowerUpm3 or met (green) at or above it. Once the
 * goal is reached it calls doWork, which stops the polling. Clicking pays creditBonus3, persists
 * mis2m3 and zeroes the collected count, and a persisted claim deactivates mission2m3.
 */
using UnityEngine;
using UnityEngine.UI;

public class Quest2_3 : MonoBehaviour
{
    public Text statusText3;
    public Image imgQuest3;

    public AudioClip pressQuest3;
    public Button compl3;
    public float colPowerUpm3;
    public int creditBonus3;

    public GameObject mission2m3;

    public PlayerControl pC;

    public bool mis2m3 = false;

    bool active23;

    bool isWork23;
    bool isWork223;

    public int col;
    // Start is called before the first frame update
    void Start()
    {
        statusText3.text = PlayerPrefs.GetString("statusText3");
        mis2m3 = PlayerPrefsX.GetBool("mis2m3");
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
            if (col >= colPowerUpm3 && mis2m3 == false)
            {
                compl3.enabled = !compl3.enabled;
                imgQuest3.color = new Color32(13, 64, 6, 124);
                statusText3.text = "Mission Complated";
                PlayerPrefs.SetString("statusText3", "Mission Complated");
                doWork();
            }

            if (col < colPowerUpm3)
            {
                imgQuest3.color = new Color32(64, 6, 6, 124);
                statusText3.text = "Mission not Complete";
            }

            // The goal is met and already claimed, so this only stops polling. The button stays as
            // Start left it and the image keeps its scene color.
            if (col >= colPowerUpm3 && mis2m3 == true)
            {
                doWork();
            }
        }
        if (mis2m3 == true)
        {
            mission2m3.SetActive(false);
        }
    }
    public void doWork()
    {

        isWork23 = false;
    }
    public void OnClick()
    {
        // col is the value from the last poll, not a fresh read. After completion it stays fixed,
        // because doWork has ended polling.
        if (col >= colPowerUpm3)
        {
            GameManager.TotalCredits += creditBonus3;
            SoundManager.PlaySfx("Mis_complate");
            mis2m3 = true;
            PlayerPrefsX.SetBool("mis2m3", mis2m3);
            pC.colected = 0;
            PlayerPrefs.SetInt("colected", 0);
        }

    }
}
