/*
 * On section start, copies number11 into achiv, saves it to PlayerPrefs, then has tga report
 * achievements.
 */
using UnityEngine;



public class AcivLvl : MonoBehaviour
{
   public testGPGSmenu tga;
    public int achiv;
    public int number11;



    public void OnSectionStarted()
    {

        achiv = number11;

        PlayerPrefs.SetInt("number11", number11);
        
        tga.LevelAchiv();
    }
}
