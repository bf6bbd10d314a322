using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One per scene; its static members reach that instance. Keeps the credits and records, shows
/// info messages, and runs the run: owned shop items applied at Start, the crash kept as record,
/// total distance and credits, then the revive screen.
/// </summary>
public class GameManager : MonoBehaviour
{
    private static GameManager instance;

    public PlayerControl player;
    public MenuSystem menuSystem;
    public RecordHUD recordHUD;
    public GameObject renaissanceMenu;
    public Text infoText;
    public float infoTime = 3f;
    [Tooltip("Whether this scene's runs count for the hard record")]
    public bool hardMode;
    [Tooltip("The shop items whose owned effects apply at the start of the run")]
    public ShopItem[] shopItems;

    private float creditMultiplier = 1f;
    private float startZ;
    private float countedDistance;
    private float infoHideTime;

    public static float TotalCredits
    {
        get { return PlayerPrefs.GetFloat("TotalCredits"); }
        set { PlayerPrefs.SetFloat("TotalCredits", value); }
    }

    public static float RecordDistance
    {
        get { return PlayerPrefs.GetFloat("RecordDistance"); }
        set { PlayerPrefs.SetFloat("RecordDistance", value); }
    }

    public static float RecordDistanceHard
    {
        get { return PlayerPrefs.GetFloat("RecordDistanceHard"); }
        set { PlayerPrefs.SetFloat("RecordDistanceHard", value); }
    }

    public static MenuSystem MenuSystem
    {
        get { return instance.menuSystem; }
    }

    public static PlayerControl Player
    {
        get { return instance.player; }
    }

    void Awake()
    {
        instance = this;
    }

    void Start()
    {
        startZ = player.transform.position.z;
        infoText.gameObject.SetActive(false);
        renaissanceMenu.SetActive(false);
        foreach (ShopItem item in shopItems)
        {
            if (item.IsOwned)
            {
                item.Apply();
            }
        }
    }

    void Update()
    {
        if (infoText.gameObject.activeSelf && Time.time >= infoHideTime)
        {
            infoText.gameObject.SetActive(false);
        }
    }

    public static void ShowInfo(string message)
    {
        instance.infoText.text = message;
        instance.infoText.gameObject.SetActive(true);
        instance.infoHideTime = Time.time + instance.infoTime;
    }

    public static void SetCreditMultiplier(float factor)
    {
        instance.creditMultiplier = factor;
    }

    /// <summary>
    /// The ship crashed: the run's distance becomes the record of this scene's mode when it beats
    /// it; the distance flown since the last crash adds to the total distance and pays credits.
    /// </summary>
    public static void OnPlayerCrashed()
    {
        float distance = instance.player.transform.position.z - instance.startZ;
        if (instance.hardMode && distance > RecordDistanceHard)
        {
            RecordDistanceHard = distance;
            instance.recordHUD.OnNewRecord();
        }
        if (!instance.hardMode && distance > RecordDistance)
        {
            RecordDistance = distance;
            instance.recordHUD.OnNewRecord();
        }
        float flown = distance - instance.countedDistance;
        instance.countedDistance = distance;
        PlayerPrefs.SetFloat("totalDistanseAllRace", PlayerPrefs.GetFloat("totalDistanseAllRace") + flown);
        TotalCredits += flown * instance.creditMultiplier;
        instance.renaissanceMenu.SetActive(true);
    }

    public static void OnReanimGame()
    {
        instance.renaissanceMenu.SetActive(false);
        instance.player.isCrashed = false;
    }
}
