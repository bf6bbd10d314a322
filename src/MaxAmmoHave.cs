/*
 * Loads the saved MaxAmmoCount into Shooting at start and redraws "Max ammo:N" every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class MaxAmmoHave: MonoBehaviour
{
    public Text ammoHAve;
    public Shooting sT;

    void Start()
    {
        sT.MaxAmmoCount = PlayerPrefs.GetInt("MaxAmmoCount");
    }

    void Update()
    {
      ammoHAve.text = "Max ammo:" +sT.MaxAmmoCount;
    }
    
}
