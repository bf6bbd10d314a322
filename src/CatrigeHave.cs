/*
 * Loads the saved CurCatrige value into Shooting at start and redraws "Catrige:N" from it every
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class CatrigeHave: MonoBehaviour
{
    public Text catrigeHAve;
    public Shooting sT;
    
    void Start()
    {
        sT.CurCatrige = PlayerPrefs.GetInt("CurCatrige");
    }

    void Update()
    {
      catrigeHAve.text = "Catrige:" +sT.CurCatrige;
    }
    
}
