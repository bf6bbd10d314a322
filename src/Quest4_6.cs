/*
 * Tracks one distance mission against the shared total saved under "totalDistanseAllRace". Start
 * restores the "mis4m6" claim flag and the status text, and Update polls the total each frame,
 * coloring the panel red or green, until doWork stops the polling at the goal. OnClick pays
 * creditBonus6, saves the flag and zeroes the total; once the flag is set, Update hides
 * mission4m6.
 */
using UnityEngine;
using UnityEngine.UI;

public class Quest4_6 : MonoBehaviour
{

    public Text statusText5;
    public Text schetmetrov;
    public Image imgQuest5;
    public AudioClip pressQuest5;
    public Button compl5;

    public float totDist;

    public int creditBonus6;


    public GameObject mission4m6;
    public bool mis4m6;

    bool active25;
    bool isWork25;
    bool isWork225;

    public float distanse;
  

    private void Start()
    {
        statusText5.text = PlayerPrefs.GetString("statusText5");

        mis4m6 = PlayerPrefsX.GetBool("mis4m6");

        // The completion branch flips this back, so a button that is enabled in the scene stays
        // disabled until the distance goal is reached.
        compl5.enabled = !compl5.enabled;

        isWork25 = true;

      

    }

    public void Record()
    {
      
    }

    private void Update()
    {

       
        if (isWork25)
        {
            // Read until the mission completes, so another panel's claim, which resets this shared
            // value, cannot take back a reward already shown.
            distanse = PlayerPrefs.GetFloat("totalDistanseAllRace");
            
            // Reached and not claimed: store the finished status, then stop polling so OnClick
            // sees this distance.
            if (distanse >= totDist && mis4m6 == false)
            {
               
                compl5.enabled = !compl5.enabled;

                imgQuest5.color = new Color32(13, 64, 6, 124);

                statusText5.text = "Mission Complated";
                PlayerPrefs.SetString("statusText5", statusText5.text);

                schetmetrov.text = "Fly all " + totDist +"/"+ totDist + " meters";

                doWork();
            
            }
            if (distanse < totDist)
            {
                imgQuest5.color = new Color32(64, 6, 6, 124);

                statusText5.text = "Mission not Complete";

                // Rounds progress up. With totDist 2000 and a stored 1500.5, the label reads "Fly
                // all 1501/2000 meters".
                schetmetrov.text = "Fly all " + Mathf.CeilToInt(distanse) + "/" + totDist + " meters";

            }

            if (distanse >= totDist && mis4m6 == true)
            {
                doWork();
            }


        }

        if (mis4m6)
        {
            mission4m6.SetActive(false);
        }

    }



    public void doWork()
    {

        isWork25 = false;
        

    }
    public void OnClick()
    {
      
        // Tests the last polled distance. It is zeroed below, so repeat clicks fail this test.
        if(distanse >= totDist)
        {
            GameManager.TotalCredits += creditBonus6;
            SoundManager.PlaySfx("Mis_complate");
            mis4m6 = true;
            PlayerPrefsX.SetBool("mis4m6", mis4m6);
            distanse = 0;
            PlayerPrefs.SetFloat("totalDistanseAllRace", distanse);

        }
        
        

    }
}
