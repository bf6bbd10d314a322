/*
 * Sets up Google Play Games at start and signs the player in, then offers menu actions for signing
 * out, the achievements and leaderboard screens, and score posting. Scores go to two leaderboards
 * as the recorded distances rounded up, and only while the local user is authenticated. Every
 * achievement trigger starts the same AchivGet coroutine, which rereads the saved record distance
 * and the flags on three menu components and reports each matching achievement at full progress.
 * LevelAchiv first loads numm from the number11 key that AcivLvl saves.
 */
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class testGPGSmenu : MonoBehaviour
{
    private float recordDistance; 
    public ShipSkinMenuItem ssmi;
     public ShopMenuItem sitem;
     
    public ThreeScore threescoree;

    public int numm;

    // Start is called before the first frame update
    void Start()
    {
        PlayGamesClientConfiguration config = new
PlayGamesClientConfiguration.Builder()
.Build();
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.DebugLogEnabled = true;

        // Activate makes PlayGamesPlatform the Social.Active platform that LogOut and
        // OnShowLeaderBoard cast to, so it must run before LogIn.
        PlayGamesPlatform.Activate();

        LogIn();

    }

        public void LogIn()
        {
            // Authentication finishes asynchronously; the callback only logs the outcome and
            // stores nothing.
            Social.localUser.Authenticate((bool success) =>
            {
                if (success)
                {
                    Debug.Log("You've successfully logged in");
                }
                else
                {
                    Debug.Log("Login failed for some reason");

                }
            });
        }

        public void LogOut()
        {
        ((PlayGamesPlatform)Social.Active).SignOut();
        }

        public void AchievementView()
        {
            Social.ShowAchievementsUI();
        }

        public void OnShowLeaderBoard()
        {
           ((PlayGamesPlatform)Social.Active).ShowLeaderboardUI();
           
        }

        public void OnAddScoreToLeaderBorad()
        {
            if (Social.localUser.authenticated)
            {


            // CeilToInt rounds up, so a record of 1234.2 is posted as 1235.
            Social.ReportScore(Mathf.CeilToInt(GameManager.RecordDistance), "LEADERBOARD_ID_NORMAL", (bool success) =>
            {
                if (success)
                {
                    Debug.Log("Update Score Success");
                }
                else
                {
                    Debug.Log("Update Score Fail");
                }
            });
            }
        }
    /// <summary>
    /// Same flow as the normal leaderboard, but it posts RecordDistanceHard to the hard leaderboard
    /// id.
    /// </summary>
    public void OnAddScoreToLeaderBoradHard()
    {
        if (Social.localUser.authenticated)
        {

            Social.ReportScore(Mathf.CeilToInt(GameManager.RecordDistanceHard), "LEADERBOARD_ID_HARD", (bool success) =>
            {
                if (success)
                {
                    Debug.Log("Update Score Success");
                }
                else
                {
                    Debug.Log("Update Score Fail");
                }
            });
        }
    }



    /// <summary>
    /// Reporting 100 percent progress unlocks the achievement; nothing is sent when the user is not
    /// signed in. Any failed report is logged with the login message.
    /// </summary>
    public void GetAchiv(string id)
    {
        if (Social.localUser.authenticated)
        {
            Social.ReportProgress(id, 100.0f, (bool success) =>
            {

                if (success)
                {
                    print("Achieved achievement: " + id);

                }
                else
                {
                    Debug.Log("Login failed for some reason");

                }

            });


        }
    }
    /// <summary>
    /// These triggers differ only in name. Each starts AchivGet by its string name, so renaming
    /// that method breaks them only at run time.
    /// </summary>
    public void AchivmantDead()
    {
        StartCoroutine("AchivGet");
    }
    public void AchivWings()
    {
        StartCoroutine("AchivGet");
    }
    public void TooScore()
    {
        StartCoroutine("AchivGet");
    }
    public void ThreeScore()
    {
        StartCoroutine("AchivGet");
    }
    public void LevelAchiv()
    {
        // numm is refreshed only here, so the other triggers reuse the last loaded level number,
        // which is 0 until this runs.
        numm = PlayerPrefs.GetInt("number11");
        StartCoroutine("AchivGet");
    }



    /// <summary>
    /// Yields nothing before yield break, so it finishes within the call that starts it. The checks
    /// are independent, so a record of 12000 reports the 1000, 5000 and 10000 achievements on every
    /// run.
    /// </summary>
    IEnumerator AchivGet()
    {
        
        recordDistance = PlayerPrefs.GetFloat("RecordDistance");

        
        if (recordDistance >= 1000)
        {
            GetAchiv("ACHIEVEMENT_ID_DISTANCE_1000");
        }
        if (recordDistance >= 5000)
        {
            GetAchiv("ACHIEVEMENT_ID_DISTANCE_5000");
        }
        if (recordDistance >= 10000)
        {
            GetAchiv("ACHIEVEMENT_ID_DISTANCE_10000");
        }
        if (recordDistance >= 25000)
        {
            GetAchiv("ACHIEVEMENT_ID_DISTANCE_25000");
        }
        if (recordDistance >= 50000)
        {
            GetAchiv("ACHIEVEMENT_ID_DISTANCE_50000");
        }
        if (recordDistance >= 100000)
        {
            GetAchiv("ACHIEVEMENT_ID_DISTANCE_100000");
        }
        if (recordDistance >= 100000)
        {
            GetAchiv("ACHIEVEMENT_ID_DISTANCE_100000");
        }


		// ssmi, sitem and threescoree must be assigned, and a flag value of 1 reports the matching
		// achievement.
		if (ssmi.skinget == 1)
		{
            GetAchiv("ACHIEVEMENT_ID_SKIN");
		}
        if (sitem.achivget == 1)
        {
            GetAchiv("ACHIEVEMENT_ID_SHOP_ITEM");
        }
        if (threescoree.thescore == 1)
        {
            GetAchiv("ACHIEVEMENT_ID_THREE_SCORE");
        }


        // At most one level achievement matches per run, the one equal to numm; values outside 1
        // to 6 report none.
        if (numm == 1)
		{
            GetAchiv("ACHIEVEMENT_ID_LEVEL_1");
        }
        if (numm == 2)
        {
            GetAchiv("ACHIEVEMENT_ID_LEVEL_2");
        }
        if (numm == 3)
        {
            GetAchiv("ACHIEVEMENT_ID_LEVEL_3");
        }
        if (numm == 4)
        {
            GetAchiv("ACHIEVEMENT_ID_LEVEL_4");
        }
        if (numm == 5)
        {
            GetAchiv("ACHIEVEMENT_ID_LEVEL_5");
        }
        if (numm == 6)
        {
            GetAchiv("ACHIEVEMENT_ID_LEVEL_6");
        }



        yield break;
    }
    
}
