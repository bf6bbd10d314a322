/*
 * Drives the skin-press mission saved as setShip3m7. meteR begins true, becomes false when
 * SkinOnPressed runs or when a 1 is loaded, and Update switches the panel from red to green at
 * that point. On completion Update enables the button once and doWork stops polling. OnClick pays
 * creditBonus4 only once meteR is false and stores mis3m7, and mission3m7 is deactivated once that
 * flag is set.
 */
using UnityEngine;
using UnityEngine.UI;
public class Quest3_7 : MonoBehaviour
{
    public Text statusText4;
    public Image imgQuest4;

    public AudioClip pressQuest4;
    public Button compl4;

    public bool meteR;

    int setShip3m7;

    public int creditBonus4;

    public GameObject mission3m7;

    public bool mis3m7 = false;



    bool active44;

    bool isWork4;
    bool isWork44;
    void Start()
    {

        statusText4.text = PlayerPrefs.GetString("statusText4");

        mis3m7 = PlayerPrefsX.GetBool("mis3m7");


        compl4.enabled = !compl4.enabled;
        isWork4 = true;
        // Default before the saved value is applied: the goal counts as unmet unless setShip3m7 is
        // exactly 1.
        meteR = true;

        setShip3m7 = PlayerPrefs.GetInt("setShip3m7");

        if (setShip3m7 == 0)
        {
            meteR = true;
        }
        else if (setShip3m7 == 1)
        {
            meteR = false;
        }


    }
    public void SkinOnPressed()
    {
        meteR = false;
        setShip3m7 = 1;
        PlayerPrefs.SetInt("setShip3m7", 1);
    }

    void Update()
    {
        if (isWork4 == true)
        {

            if (meteR == false && mis3m7 == false)
            {
                compl4.enabled = !compl4.enabled;

                imgQuest4.color = new Color32(13, 64, 6, 124);

                statusText4.text = "Mission Complated";

                PlayerPrefs.SetString("statusText4", "Mission Complated");
                doWork();
            }

            if (meteR == true)
            {
                imgQuest4.color = new Color32(64, 6, 6, 124);
                statusText4.text = "Mission not Complete";
            }

            // The goal is met and already claimed, as on a reload after the reward, so this stops
            // polling without touching the button.
            if (meteR == false && mis3m7 == true)
            {

                doWork();
            }

        }
        if (mis3m7 == true)
        {

            mission3m7.SetActive(false);
        }
    }

    public void doWork()
    {

        isWork4 = false;
    }
    public void OnClick()
    {

        if (meteR == false)
        {

            GameManager.TotalCredits += creditBonus4;
            SoundManager.PlaySfx("Mis_complate");

            mis3m7 = true;
            PlayerPrefsX.SetBool("mis3m7", mis3m7);


        }

    }


}
