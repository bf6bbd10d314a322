/*
 * Tracks, through PlayerPrefs, whether the saved pressbtnADS or pressbtnCoin value has reached 1,
 * and moves the stage counter schettt to 2 while setting day_unlock to a day of the month based on
 * today. Every frame, Update first runs UpdateTime, which reads the clock and, whenever day_unlock
 * is at least day and the stage is 2, clears both saved press values and puts the stage back to 1.
 * proverka reloads the saved stage and press values on demand.
 */
using UnityEngine;
using System;


public class TimeDay : MonoBehaviour
{
     /// <summary>
     /// Set from the clock when the component is created and refreshed every frame by UpdateTime.
     /// </summary>
     public int date_day = DateTime.Now.Day;



  

    public float pressbtnCoin2;
    public float pressbtnADS2;

    public int schettt;
    public int day;
    public int day_unlock;


    // Start is called before the first frame update
    void Start()
    {
        pressbtnADS2 = PlayerPrefs.GetFloat("pressbtnADS");
        pressbtnCoin2 = PlayerPrefs.GetFloat("pressbtnCoin");
        if (pressbtnADS2 >= 1)
		{
            schettt = 1;
		}
     
    }
    public void proverka()
	{
        schettt = PlayerPrefs.GetInt("schettt");

        pressbtnADS2 = PlayerPrefs.GetFloat("pressbtnADS");
        pressbtnCoin2 = PlayerPrefs.GetFloat("pressbtnCoin");

        // && binds tighter than ||, so a saved pressbtnADS of 1 or more passes whatever schettt
        // is; only the coin path checks the stage.
        if (pressbtnADS2 >= 1 || pressbtnCoin2 >= 1 && schettt == 0)
		{
            schettt = 1;

        }

  
    }
    // Update is called once per frame
    void Update()
    {
        UpdateTime();

        if (pressbtnADS2 >= 1 || pressbtnCoin2 >= 1 && schettt == 1)
        {
           
            day = date_day;
            // Day 1 or 31 gives 2; any other day gives the next day, e.g. the 14th gives 15.
            if (day == 1 || day == 31)
            {
                day_unlock = 2;

            }
            else
            {
                day_unlock = date_day + 1;
            }

            schettt = 2;
            PlayerPrefs.SetInt("schettt", schettt);


        }

    }
    public void UpdateTime()
    {

        date_day = DateTime.Now.Day;

        if (day_unlock >= day && schettt == 2)
        {

            pressbtnADS2 = 0;
            PlayerPrefs.SetFloat("pressbtnADS", pressbtnADS2);
            pressbtnCoin2 = 0;
            PlayerPrefs.SetFloat("pressbtnCoin", pressbtnCoin2);


            schettt = 1;
            PlayerPrefs.SetInt("schettt", schettt);
        }

    }
}
