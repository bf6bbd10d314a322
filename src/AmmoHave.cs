/*
 * Loads the saved CurAmmoCount into Shooting at start, then redraws "Ammo:current/max" every
 * frame, e.g. "Ammo:12/30".
 */
using UnityEngine;
using UnityEngine.UI;

public class AmmoHave: MonoBehaviour
{
    public Text ammoHAve;
    public Shooting sT;

    
    void Start()
    {
        sT.CurAmmoCount = PlayerPrefs.GetInt("CurAmmoCount");
    }
    void Update()
    {
      ammoHAve.text = "Ammo:" +sT.CurAmmoCount +"/" +sT.MaxAmmoCount;
    }
}
