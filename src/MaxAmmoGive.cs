/*
 * Counts presses of the max-ammo button and shows the matching cost. Both the count and the cost
 * text are kept in PlayerPrefs so they survive restarts. Start restores the count and the last
 * saved text.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MaxAmmoGive : MonoBehaviour
{
    public int clickButtonAmmo;
    public Text ammoMaxCost;
    void Start()
    {
        clickButtonAmmo = PlayerPrefs.GetInt("clickButtonAmmo"); 
        ammoMaxCost.text = PlayerPrefs.GetString("ammoMaxCost");
    }

    void Update()
    {

    }
    public void OnClick(){
        // The count rises before the checks, so the text shows the cost of the next step. For
        // example, a stored 1 becomes 2 on a click and shows "20000". Each step doubles the cost.
        // From 4, a click gives 5, matches no case, leaves "80000" and is clamped back.
        clickButtonAmmo ++;
        PlayerPrefs.SetInt("clickButtonAmmo",clickButtonAmmo);
        if(clickButtonAmmo == 0){
            ammoMaxCost.text = "5000";
            PlayerPrefs.SetString("ammoMaxCost","5000");
        }
        if(clickButtonAmmo == 1){
            ammoMaxCost.text = "10000";
            PlayerPrefs.SetString("ammoMaxCost","10000");
        }
        if(clickButtonAmmo == 2){
            ammoMaxCost.text = "20000";
            PlayerPrefs.SetString("ammoMaxCost","20000");
        }
        if(clickButtonAmmo == 3){
            ammoMaxCost.text = "40000";
            PlayerPrefs.SetString("ammoMaxCost","40000");
        }
        if(clickButtonAmmo == 4){
            ammoMaxCost.text = "80000";
            PlayerPrefs.SetString("ammoMaxCost","80000");
        }
        // The clamp saves the count again, so prefs never store more than 4.
        if(clickButtonAmmo >= 4){
            clickButtonAmmo = 4;
            PlayerPrefs.SetInt("clickButtonAmmo",clickButtonAmmo);
        }
    }
    

}
