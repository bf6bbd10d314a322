/*
 * Runs a distance mission panel. While polling, Update reads the stored total flight distance and
 * shows red with a progress counter below totDist, or green with a full counter at or above it.
 * doWork ends polling once the goal is met. OnClick pays creditBonus5, saves mis4m1 and sets the
 * stored distance back to zero, and a saved claim hides mission4m1.
 */
using UnityEngine;
using UnityEngine.UI;

public class Quest4 : MonoBehaviour
{
    public Text statusText5;
    public Text schetmetrov;
    public Image imgQuest5;

    public AudioClip pressQuest5;
    public Button compl5;
    public float totDist;
    public int creditBonus5;


    public GameObject mission4m1;

    public bool mis4m1 = false;

    bool active25;

    bool isWork25;
    bool isWork225;

    public float distanse;
    // Start is called before the first frame update
    void Start()
    {
        statusText5.text = PlayerPrefs.GetString("statusText5");
        mis4m1 = PlayerPrefsX.GetBool("mis4m1");
        compl5.enabled = !compl5.enabled;
        isWork25 = true;
    }
    public void Record()
    {

    }

    // Update is called once per frame
    void Update()
    {

        if (isWork25 == true)
        {
            // Read until the mission completes, so another panel's claim, which resets this shared
            // value, cannot take back a reward already shown.
            distanse = PlayerPrefs.GetFloat("totalDistanseAllRace");
            if (distanse >= totDist && mis4m1 == false)
            {

                compl5.enabled = !compl5.enabled;
                imgQuest5.color = new Color32(13, 64, 6, 124);
                statusText5.text = "Mission Complated";
                PlayerPrefs.SetString("statusText5", "Mission Complated");
                schetmetrov.text = "Fly all " + totDist + "/" + totDist + " meters";
                doWork();
            }

            if (distanse < totDist)
            {
                imgQuest5.color = new Color32(64, 6, 6, 124);
                statusText5.text = "Mission not Complete";
                // The counter rounds up, while the goal test uses the unrounded value. With
                // totDist 500, distanse 123.2 reads "Fly all 124/500 meters", and 499.2 already
                // shows 500/500 but stays red.
                schetmetrov.text = "Fly all " + Mathf.CeilToInt(distanse) + "/" + totDist + " meters";
            }

            if (distanse >= totDist && mis4m1 == true)
            {
                doWork();
            }
        }
        if (mis4m1 == true)
        {
            mission4m1.SetActive(false);
        }
    }
    public void doWork()
    {

        isWork25 = false;
    }
    public void OnClick()
    {
        if (distanse >= totDist)
        {

            GameManager.TotalCredits += creditBonus5;
            SoundManager.PlaySfx("Mis_complate");
            mis4m1 = true;

            PlayerPrefsX.SetBool("mis4m1", mis4m1);

            // Zeroing the saved total means any code reading totalDistanseAllRace starts again
            // from 0.
            distanse = 0;
            PlayerPrefs.SetFloat("totalDistanseAllRace", distanse);
        }

    }
}
