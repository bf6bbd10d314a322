/*
 * Shows exactly one of eight ship objects, chosen by the ship number saved in PlayerPrefs under
 * "numberShip". Start arms the isWork flag. The next Update reads the number, runs startShip to
 * toggle the objects, then clears the flag through doWork, so the lookup happens once per arming
 * rather than every frame. Another component re-arms it by setting isWork to true, and the
 * following frame then applies the newly saved number.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShipActiveScreen : MonoBehaviour
{

    /// <summary>
    /// Ship number last read from PlayerPrefs, counted from 1. The ship at index thisNum - 1 is the
    /// one shown.
    /// </summary>
    public int thisNum;
    /// <summary>
    /// While true, the next Update re-reads the saved number and refreshes the visible ship. The
    /// flag is cleared after each refresh.
    /// </summary>
    public bool isWork;
    /// <summary>
    /// Slots for ship numbers 1 to 8, in that order.
    /// </summary>
    public GameObject[] ship = new GameObject[8];
    // Start is called before the first frame update
    void Start()
    {
        isWork = true;
    }

    // Update is called once per frame
    void Update()
    {
        if(isWork == true){
            thisNum = PlayerPrefs.GetInt("numberShip");
            // An unset key reads as 0, so with nothing saved the first ship is shown.
            if(thisNum == 0){
                thisNum = 1;
            }
            // startShip reaches no yield before its end, so all toggling finishes inside this
            // call, before the flag is cleared.
            StartCoroutine("startShip");
            doWork();
        }
    }

    public void doWork(){
        isWork = false;
    }

    /// <summary>
    /// Each branch enables one slot and disables the other seven. For example, thisNum 3 shows
    /// ship[2] only. A number outside 1 to 8 matches no branch and leaves every object as it was.
    /// </summary>
    IEnumerator startShip(){
        if(thisNum == 1){
            ship[0].SetActive(true);
            ship[1].SetActive(false);
            ship[2].SetActive(false);
            ship[3].SetActive(false);
            ship[4].SetActive(false);
            ship[5].SetActive(false);
            ship[6].SetActive(false);
            ship[7].SetActive(false);
        }
        if(thisNum == 2){
            ship[0].SetActive(false);
            ship[1].SetActive(true);
            ship[2].SetActive(false);
            ship[3].SetActive(false);
            ship[4].SetActive(false);
            ship[5].SetActive(false);
            ship[6].SetActive(false);
            ship[7].SetActive(false);
        }
        if(thisNum == 3){
            ship[0].SetActive(false);
            ship[1].SetActive(false);
            ship[2].SetActive(true);
            ship[3].SetActive(false);
            ship[4].SetActive(false);
            ship[5].SetActive(false);
            ship[6].SetActive(false);
            ship[7].SetActive(false);
        }
        if(thisNum == 4){
            ship[0].SetActive(false);
            ship[1].SetActive(false);
            ship[2].SetActive(false);
            ship[3].SetActive(true);
            ship[4].SetActive(false);
            ship[5].SetActive(false);
            ship[6].SetActive(false);
            ship[7].SetActive(false);
        }
        if(thisNum == 5){
            ship[0].SetActive(false);
            ship[1].SetActive(false);
            ship[2].SetActive(false);
            ship[3].SetActive(false);
            ship[4].SetActive(true);
            ship[5].SetActive(false);
            ship[6].SetActive(false);
            ship[7].SetActive(false);
        }
        if(thisNum == 6){
            ship[0].SetActive(false);
            ship[1].SetActive(false);
            ship[2].SetActive(false);
            ship[3].SetActive(false);
            ship[4].SetActive(false);
            ship[5].SetActive(true);
            ship[6].SetActive(false);
            ship[7].SetActive(false);
        }
        if(thisNum == 7){
            ship[0].SetActive(false);
            ship[1].SetActive(false);
            ship[2].SetActive(false);
            ship[3].SetActive(false);
            ship[4].SetActive(false);
            ship[5].SetActive(false);
            ship[6].SetActive(true);
            ship[7].SetActive(false);
        }
        if(thisNum == 8){
            ship[0].SetActive(false);
            ship[1].SetActive(false);
            ship[2].SetActive(false);
            ship[3].SetActive(false);
            ship[4].SetActive(false);
            ship[5].SetActive(false);
            ship[6].SetActive(false);
            ship[7].SetActive(true);
        }
        yield break;
    }
}
