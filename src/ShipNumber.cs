/*
 * Remembers the chosen ship in PlayerPrefs. Start reads it and treats 0 or a missing key as ship
 * 1. shipNum stores num and sets isWork on sas.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShipNumber : MonoBehaviour
{
    public int numberShip = 0;
    public int num;
    public ShipActiveScreen sas;

    void Start()
    {
        numberShip = PlayerPrefs.GetInt("numberShip");
        if(numberShip == 0){
            numberShip = 1;
        }

    }

    void Update()
    {

    }
    public void shipNum(){
        numberShip = num;
        PlayerPrefs.SetInt("numberShip",num);
        sas.isWork = true;
    }
}
