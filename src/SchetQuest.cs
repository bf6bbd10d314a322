/*
 * Keeps a count of quest goals that have been reached but not yet claimed, shows it as a number on
 * a badge, and shows only the current mission of each of four mission chains. Start arms every
 * one-shot check, loads each mission's completed flag through PlayerPrefsX, and picks the visible
 * mission in each chain. Each Update first repaints the badge if the count changed, rereads the
 * flags while the count is positive, and picks the visible missions again. It then adds 1 the
 * first time each of 23 goal conditions holds, and takes 1 away the first time each of 23
 * completed flags is true. Because Start re-arms every check, the count is rebuilt on each load:
 * goals already met add 1, and missions already claimed take 1 away.
 */
using UnityEngine;
using UnityEngine.UI;

public class SchetQuest : MonoBehaviour
{
  /// <summary>
  /// Badge text that shows the current count; every change to schet also writes its decimal form
  /// here.
  /// </summary>
  public Text nCQ;
  /// <summary>
  /// Badge background. The repaint in Update turns it gray at 0 and red at 1 or more.
  /// </summary>
  public Image fonNCQ;
  /// <summary>
  /// Pending count: +1 for each goal check that has fired and -1 for each completed flag seen. It
  /// is private and not serialized, so it starts at 0 on every load and can dip below 0 within a
  /// frame until the next repaint clamps it.
  /// </summary>
  private int schet;

  /// <summary>
  /// Distance thresholds for the first five goal checks, each compared with
  /// GameManager.RecordDistance using &gt;=. A threshold left at 0 is met on the first Update in
  /// which RecordDistance is 0 or more.
  /// </summary>
  public float metersQuuest1;
  public float metersQuuest2;
  public float metersQuuest3;
  public float metersQuuest4;
  public float metersQuuest5;

  /// <summary>
  /// Thresholds for the next five goal checks, compared with col using &gt;=. The int col is
  /// widened to float, so a threshold of 2.5 is first met when col reaches 3.
  /// </summary>
  public float colPowerUp1;
  public float colPowerUp2;
  public float colPowerUp3;
  public float colPowerUp4;
  public float colPowerUp5;
  /// <summary>
  /// Copied from the "colected" PlayerPrefs key at the start of every Update, so any value set
  /// elsewhere is overwritten within one frame. A missing key reads as 0.
  /// </summary>
  public int col;

  private bool active;

  /// <summary>
  /// Quest components for chain one. Each has a persisted bool (mis1m1 to mis1m5) and a mission
  /// GameObject whose active state this class controls.
  /// </summary>
  public Quest1 q1;
  public Quest1_2 q12;
  public Quest1_3 q13;
  public Quest1_4 q14;
  public Quest1_5 q15;

  public Quest2 q2;
  public Quest2_2 q22;
  public Quest2_3 q23;
  public Quest2_4 q24;
  public Quest2_5 q25;

  /// <summary>
  /// Chain three starts at q32 and runs to q37. Besides its completed flag and mission object, each
  /// of these also has a meteR bool; a goal check fires when that bool is false.
  /// </summary>
  public Quest3_2 q32;
  public Quest3_3 q33;
  public Quest3_4 q34;
  public Quest3_5 q35;
  public Quest3_6 q36;
  public Quest3_7 q37;

  /// <summary>
  /// Chain four, q4 to q47. Each also has distanse and totDist, and its goal check fires once
  /// distanse &gt;= totDist.
  /// </summary>
  public Quest4 q4;
  public Quest4_2 q42;
  public Quest4_3 q43;
  public Quest4_4 q44;
  public Quest4_5 q45;
  public Quest4_6 q46;
  public Quest4_7 q47;

  /// <summary>
  /// One-shot guards, one per check in Update. Each is set true in Start and cleared by its
  /// matching doWork method, so each check fires at most once after Start. The guards for q46 and
  /// q47 are paired oddly: isWork45 and isWork47 guard their goal checks, and isWork46 and isWork48
  /// guard their claim checks.
  /// </summary>
  private bool isWork;
  private bool isWork2;
  private bool isWork3;
  private bool isWork4;
  private bool isWork5;
  private bool isWork6;
  private bool isWork7;
  private bool isWork8;
  private bool isWork9;
  private bool isWork10;
  private bool isWork12;
  private bool isWork13;
  private bool isWork14;
  private bool isWork15;
  private bool isWork16;
  private bool isWork17;
  private bool isWork18;
  private bool isWork19;
  private bool isWork20;
  private bool isWork21;
  private bool isWork22;
  private bool isWork23;
  private bool isWork24;
  private bool isWork25;
  private bool isWork26;
  private bool isWork27;
  private bool isWork28;
  private bool isWork29;
  private bool isWork30;
  private bool isWork31;
  private bool isWork32;
  private bool isWork34;
  private bool isWork35;
  private bool isWork36;
  private bool isWork37;
  private bool isWork38;
  private bool isWork39;
  private bool isWork40;
  private bool isWork41;
  private bool isWork42;
  private bool isWork43;
  private bool isWork44;
  private bool isWork45;
  private bool isWork46;
  private bool isWork47;
  private bool isWork48;

  /// <summary>
  /// Set whenever schet changes, so the next Update repaints the badge colours. doWorkStart0 clears
  /// it again.
  /// </summary>
  private bool isWorkStart0;
  private bool isWorkStart1;
  private bool show;

  void Start()
  {

    // Re-arms all 46 checks. Goals that were already met, and missions that were already claimed,
    // each fire once more on the first Update after loading.
    isWork = true;
    isWork2 = true;
    isWork3 = true;
    isWork4 = true;
    isWork5 = true;
    isWork6 = true;
    isWork7 = true;
    isWork8 = true;
    isWork9 = true;
    isWork10 = true;
    isWork12 = true;
    isWork13 = true;
    isWork14 = true;
    isWork15 = true;
    isWork16 = true;
    isWork17 = true;
    isWork18 = true;
    isWork19 = true;
    isWork20 = true;
    isWork21 = true;
    isWork22 = true;
    isWork23 = true;
    isWork24 = true;
    isWork25 = true;
    isWork26 = true;
    isWork27 = true;
    isWork28 = true;
    isWork29 = true;
    isWork30 = true;
    isWork31 = true;
    isWork32 = true;
    isWork34 = true;
    isWork35 = true;
    isWork36 = true;
    isWork37 = true;
    isWork38 = true;
    isWork39 = true;
    isWork40 = true;
    isWork41 = true;
    isWork42 = true;
    isWork43 = true;
    isWork44 = true;
    isWork45 = true;
    isWork46 = true;
    isWork47 = true;
    isWork48 = true;

    // Forces a repaint on the first frame, so the badge starts gray even before any check has
    // fired.
    isWorkStart0 = true;

    // Loads every completed flag before the chain blocks below, which read these fields to choose
    // the visible mission.
    q1.mis1m1 = PlayerPrefsX.GetBool("mis1m1");
    q12.mis1m2 = PlayerPrefsX.GetBool("mis1m2");
    q13.mis1m3 = PlayerPrefsX.GetBool("mis1m3");
    q14.mis1m4 = PlayerPrefsX.GetBool("mis1m4");
    q15.mis1m5 = PlayerPrefsX.GetBool("mis1m5");

    q2.mis2m1 = PlayerPrefsX.GetBool("mis2m1");
    q22.mis2m2 = PlayerPrefsX.GetBool("mis2m2");
    q23.mis2m3 = PlayerPrefsX.GetBool("mis2m3");
    q24.mis2m4 = PlayerPrefsX.GetBool("mis2m4");
    q25.mis2m5 = PlayerPrefsX.GetBool("mis2m5");

    q32.mis3m2 = PlayerPrefsX.GetBool("mis3m2");
    q33.mis3m3 = PlayerPrefsX.GetBool("mis3m3");
    q34.mis3m4 = PlayerPrefsX.GetBool("mis3m4");
    q35.mis3m5 = PlayerPrefsX.GetBool("mis3m5");
    q36.mis3m6 = PlayerPrefsX.GetBool("mis3m6");
    q37.mis3m7 = PlayerPrefsX.GetBool("mis3m7");

    q4.mis4m1 = PlayerPrefsX.GetBool("mis4m1");
    q42.mis4m2 = PlayerPrefsX.GetBool("mis4m2");
    q43.mis4m3 = PlayerPrefsX.GetBool("mis4m3");
    q44.mis4m4 = PlayerPrefsX.GetBool("mis4m4");
    q45.mis4m5 = PlayerPrefsX.GetBool("mis4m5");
    q46.mis4m6 = PlayerPrefsX.GetBool("mis4m6");
    q47.mis4m7 = PlayerPrefsX.GetBool("mis4m7");

    // Each block sets all five objects of the chain, so when the saved flags are consistent
    // exactly one block applies. For example, m1=true, m2=true, m3=false matches only the third
    // block and shows just mission1m3. If the flags are out of order, several blocks can match,
    // and the last one to run decides the final state.
    if (!q1.mis1m1)
    {
      q1.mission1.SetActive(true);
      q12.mission1m2.SetActive(false);
      q13.mission1m3.SetActive(false);
      q14.mission1m4.SetActive(false);
      q15.mission1m5.SetActive(false);
    }
    // A mission is shown only when its predecessor is completed and it is not; the first mission
    // of the chain needs only its own flag to be false.
    if (!q12.mis1m2 && q1.mis1m1)
    {
      q1.mission1.SetActive(false);
      q12.mission1m2.SetActive(true);
      q13.mission1m3.SetActive(false);
      q14.mission1m4.SetActive(false);
      q15.mission1m5.SetActive(false);
    }
    if (!q13.mis1m3 && q12.mis1m2)
    {
      q1.mission1.SetActive(false);
      q12.mission1m2.SetActive(false);
      q13.mission1m3.SetActive(true);
      q14.mission1m4.SetActive(false);
      q15.mission1m5.SetActive(false);
    }
    if (!q14.mis1m4 && q13.mis1m3)
    {
      q1.mission1.SetActive(false);
      q12.mission1m2.SetActive(false);
      q13.mission1m3.SetActive(false);
      q14.mission1m4.SetActive(true);
      q15.mission1m5.SetActive(false);
    }
    if (!q15.mis1m5 && q14.mis1m4)
    {
      q1.mission1.SetActive(false);
      q12.mission1m2.SetActive(false);
      q13.mission1m3.SetActive(false);
      q14.mission1m4.SetActive(false);
      q15.mission1m5.SetActive(true);
    }
    // Once the last two flags are both true, every object in the chain is hidden.
    if (q15.mis1m5 && q14.mis1m4)
    {
      q1.mission1.SetActive(false);
      q12.mission1m2.SetActive(false);
      q13.mission1m3.SetActive(false);
      q14.mission1m4.SetActive(false);
      q15.mission1m5.SetActive(false);
    }

    // Same pattern for chain two, q2 to q25.
    if (!q2.mis2m1)
    {
      q2.mission2.SetActive(true);
      q22.mission2m2.SetActive(false);
      q23.mission2m3.SetActive(false);
      q24.mission2m4.SetActive(false);
      q25.mission2m5.SetActive(false);
    }
    if (!q22.mis2m2 && q2.mis2m1)
    {
      q2.mission2.SetActive(false);
      q22.mission2m2.SetActive(true);
      q23.mission2m3.SetActive(false);
      q24.mission2m4.SetActive(false);
      q25.mission2m5.SetActive(false);
    }
    if (!q23.mis2m3 && q22.mis2m2)
    {
      q2.mission2.SetActive(false);
      q22.mission2m2.SetActive(false);
      q23.mission2m3.SetActive(true);
      q24.mission2m4.SetActive(false);
      q25.mission2m5.SetActive(false);
    }
    if (!q24.mis2m4 && q23.mis2m3)
    {
      q2.mission2.SetActive(false);
      q22.mission2m2.SetActive(false);
      q23.mission2m3.SetActive(false);
      q24.mission2m4.SetActive(true);
      q25.mission2m5.SetActive(false);
    }
    if (!q25.mis2m5 && q24.mis2m4)
    {
      q2.mission2.SetActive(false);
      q22.mission2m2.SetActive(false);
      q23.mission2m3.SetActive(false);
      q24.mission2m4.SetActive(false);
      q25.mission2m5.SetActive(true);
    }
    if (q25.mis2m5 && q24.mis2m4)
    {
      q2.mission2.SetActive(false);
      q22.mission2m2.SetActive(false);
      q23.mission2m3.SetActive(false);
      q24.mission2m4.SetActive(false);
      q25.mission2m5.SetActive(false);
    }

    // Chain three uses the same pattern but starts at q32, so !q32.mis3m2 alone shows mission3m2.
    if (!q32.mis3m2)
    {
      q32.mission3m2.SetActive(true);
      q33.mission3m3.SetActive(false);
      q34.mission3m4.SetActive(false);
      q35.mission3m5.SetActive(false);
      q36.mission3m6.SetActive(false);
      q37.mission3m7.SetActive(false);
    }
    if (!q33.mis3m3 && q32.mis3m2)
    {
      q32.mission3m2.SetActive(false);
      q33.mission3m3.SetActive(true);
      q34.mission3m4.SetActive(false);
      q35.mission3m5.SetActive(false);
      q36.mission3m6.SetActive(false);
      q37.mission3m7.SetActive(false);
    }
    if (!q34.mis3m4 && q33.mis3m3)
    {
      q32.mission3m2.SetActive(false);
      q33.mission3m3.SetActive(false);
      q34.mission3m4.SetActive(true);
      q35.mission3m5.SetActive(false);
      q36.mission3m6.SetActive(false);
      q37.mission3m7.SetActive(false);
    }
    if (!q35.mis3m5 && q34.mis3m4)
    {
      q32.mission3m2.SetActive(false);
      q33.mission3m3.SetActive(false);
      q34.mission3m4.SetActive(false);
      q35.mission3m5.SetActive(true);
      q36.mission3m6.SetActive(false);
      q37.mission3m7.SetActive(false);
    }
    if (!q36.mis3m6 && q35.mis3m5)
    {
      q32.mission3m2.SetActive(false);
      q33.mission3m3.SetActive(false);
      q34.mission3m4.SetActive(false);
      q35.mission3m5.SetActive(false);
      q36.mission3m6.SetActive(true);
      q37.mission3m7.SetActive(false);
    }
    if (!q37.mis3m7 && q36.mis3m6)
    {
      q32.mission3m2.SetActive(false);
      q33.mission3m3.SetActive(false);
      q34.mission3m4.SetActive(false);
      q35.mission3m5.SetActive(false);
      q36.mission3m6.SetActive(false);
      q37.mission3m7.SetActive(true);
    }
    if (q37.mis3m7 && q36.mis3m6)
    {
      q32.mission3m2.SetActive(false);
      q33.mission3m3.SetActive(false);
      q34.mission3m4.SetActive(false);
      q35.mission3m5.SetActive(false);
      q36.mission3m6.SetActive(false);
      q37.mission3m7.SetActive(false);
    }

    // Chain four uses the same pattern over seven objects, from mission4m1 to mission4m7.
    if (!q4.mis4m1)
    {
      q4.mission4m1.SetActive(true);
      q42.mission4m2.SetActive(false);
      q43.mission4m3.SetActive(false);
      q44.mission4m4.SetActive(false);
      q45.mission4m5.SetActive(false);
      q46.mission4m6.SetActive(false);
      q47.mission4m7.SetActive(false);
    }
    if (!q42.mis4m2 && q4.mis4m1)
    {
      q4.mission4m1.SetActive(false);
      q42.mission4m2.SetActive(true);
      q43.mission4m3.SetActive(false);
      q44.mission4m4.SetActive(false);
      q45.mission4m5.SetActive(false);
      q46.mission4m6.SetActive(false);
      q47.mission4m7.SetActive(false);
    }
    if (!q43.mis4m3 && q42.mis4m2)
    {
      q4.mission4m1.SetActive(false);
      q42.mission4m2.SetActive(false);
      q43.mission4m3.SetActive(true);
      q44.mission4m4.SetActive(false);
      q45.mission4m5.SetActive(false);
      q46.mission4m6.SetActive(false);
      q47.mission4m7.SetActive(false);
    }
    if (!q44.mis4m4 && q43.mis4m3)
    {
      q4.mission4m1.SetActive(false);
      q42.mission4m2.SetActive(false);
      q43.mission4m3.SetActive(false);
      q44.mission4m4.SetActive(true);
      q45.mission4m5.SetActive(false);
      q46.mission4m6.SetActive(false);
      q47.mission4m7.SetActive(false);
    }
    if (!q45.mis4m5 && q44.mis4m4)
    {
      q4.mission4m1.SetActive(false);
      q42.mission4m2.SetActive(false);
      q43.mission4m3.SetActive(false);
      q44.mission4m4.SetActive(false);
      q45.mission4m5.SetActive(true);
      q46.mission4m6.SetActive(false);
      q47.mission4m7.SetActive(false);
    }
    if (!q46.mis4m6 && q45.mis4m5)
    {
      q4.mission4m1.SetActive(false);
      q42.mission4m2.SetActive(false);
      q43.mission4m3.SetActive(false);
      q44.mission4m4.SetActive(false);
      q45.mission4m5.SetActive(false);
      q46.mission4m6.SetActive(true);
      q47.mission4m7.SetActive(false);
    }
    if (!q47.mis4m7 && q46.mis4m6)
    {
      q4.mission4m1.SetActive(false);
      q42.mission4m2.SetActive(false);
      q43.mission4m3.SetActive(false);
      q44.mission4m4.SetActive(false);
      q45.mission4m5.SetActive(false);
      q46.mission4m6.SetActive(false);
      q47.mission4m7.SetActive(true);
    }
    if (q47.mis4m7 && q46.mis4m6)
    {
      q4.mission4m1.SetActive(false);
      q42.mission4m2.SetActive(false);
      q43.mission4m3.SetActive(false);
      q44.mission4m4.SetActive(false);
      q45.mission4m5.SetActive(false);
      q46.mission4m6.SetActive(false);
      q47.mission4m7.SetActive(false);
    }

    // schet is 0 here on a fresh component, so this only keeps the count from starting below 0.
    if (schet <= 0)
    {
      schet = 0;
    }
  }

  void Update()
  {

    // Read every frame, before the power-up checks below compare col with their thresholds.
    col = PlayerPrefs.GetInt("colected");

    // Claims can outnumber goals, for example when a claim is saved in an earlier scene load for
    // a goal whose check has not fired yet. That drives the count below 0, and the next repaint
    // resets it and its text to 0 before the colour is chosen.
    if (isWorkStart0 == true)
    {
      if (schet < 0)
      {
        schet = 0;
        nCQ.text = "" + schet;
      }
      // At 0 both the background and the number are gray.
      if (schet == 0)
      {
        fonNCQ.color = Color.gray;
        nCQ.color = Color.gray;
      }
      // At 1 or more the background becomes an opaque red and the number turns white.
      if (schet >= 1)
      {
        fonNCQ.color = new Color32(229, 57, 53, 255);
        nCQ.color = Color.white;
      }

      // Clears the repaint flag. The checks further down in this same Update set it again when
      // they change schet, so their effect on the colours shows on the next frame.
      doWorkStart0();
    }

    // While anything is pending, the completed flags are reread from PlayerPrefsX every frame. A
    // completion saved by another component is then seen here and triggers its claim check below.
    // While the count is 0, this method leaves the in-memory flags as they are.
    if (schet > 0)
    {
      q1.mis1m1 = PlayerPrefsX.GetBool("mis1m1");
      q12.mis1m2 = PlayerPrefsX.GetBool("mis1m2");
      q13.mis1m3 = PlayerPrefsX.GetBool("mis1m3");
      q14.mis1m4 = PlayerPrefsX.GetBool("mis1m4");
      q15.mis1m5 = PlayerPrefsX.GetBool("mis1m5");

      q2.mis2m1 = PlayerPrefsX.GetBool("mis2m1");
      q22.mis2m2 = PlayerPrefsX.GetBool("mis2m2");
      q23.mis2m3 = PlayerPrefsX.GetBool("mis2m3");
      q24.mis2m4 = PlayerPrefsX.GetBool("mis2m4");
      q25.mis2m5 = PlayerPrefsX.GetBool("mis2m5");

      q32.mis3m2 = PlayerPrefsX.GetBool("mis3m2");
      q33.mis3m3 = PlayerPrefsX.GetBool("mis3m3");
      q34.mis3m4 = PlayerPrefsX.GetBool("mis3m4");
      q35.mis3m5 = PlayerPrefsX.GetBool("mis3m5");
      q36.mis3m6 = PlayerPrefsX.GetBool("mis3m6");
      q37.mis3m7 = PlayerPrefsX.GetBool("mis3m7");

      q4.mis4m1 = PlayerPrefsX.GetBool("mis4m1");
      q42.mis4m2 = PlayerPrefsX.GetBool("mis4m2");
      q43.mis4m3 = PlayerPrefsX.GetBool("mis4m3");
      q44.mis4m4 = PlayerPrefsX.GetBool("mis4m4");
      q45.mis4m5 = PlayerPrefsX.GetBool("mis4m5");
      q46.mis4m6 = PlayerPrefsX.GetBool("mis4m6");
      q47.mis4m7 = PlayerPrefsX.GetBool("mis4m7");


    }

    // Picks the visible mission again every frame, using the same rules as Start. A newly
    // completed mission therefore hands over to the next one in its chain within a frame.
    if (!q1.mis1m1)
    {
      q1.mission1.SetActive(true);
      q12.mission1m2.SetActive(false);
      q13.mission1m3.SetActive(false);
      q14.mission1m4.SetActive(false);
      q15.mission1m5.SetActive(false);
    }
    if (!q12.mis1m2 && q1.mis1m1)
    {
      q1.mission1.SetActive(false);
      q12.mission1m2.SetActive(true);
      q13.mission1m3.SetActive(false);
      q14.mission1m4.SetActive(false);
      q15.mission1m5.SetActive(false);
    }
    if (!q13.mis1m3 && q12.mis1m2)
    {
      q1.mission1.SetActive(false);
      q12.mission1m2.SetActive(false);
      q13.mission1m3.SetActive(true);
      q14.mission1m4.SetActive(false);
      q15.mission1m5.SetActive(false);
    }
    if (!q14.mis1m4 && q13.mis1m3)
    {
      q1.mission1.SetActive(false);
      q12.mission1m2.SetActive(false);
      q13.mission1m3.SetActive(false);
      q14.mission1m4.SetActive(true);
      q15.mission1m5.SetActive(false);
    }
    if (!q15.mis1m5 && q14.mis1m4)
    {
      q1.mission1.SetActive(false);
      q12.mission1m2.SetActive(false);
      q13.mission1m3.SetActive(false);
      q14.mission1m4.SetActive(false);
      q15.mission1m5.SetActive(true);
    }
    if (q15.mis1m5 && q14.mis1m4)
    {
      q1.mission1.SetActive(false);
      q12.mission1m2.SetActive(false);
      q13.mission1m3.SetActive(false);
      q14.mission1m4.SetActive(false);
      q15.mission1m5.SetActive(false);
    }

    // Chain two, same as in Start.
    if (!q2.mis2m1)
    {
      q2.mission2.SetActive(true);
      q22.mission2m2.SetActive(false);
      q23.mission2m3.SetActive(false);
      q24.mission2m4.SetActive(false);
      q25.mission2m5.SetActive(false);
    }
    if (!q22.mis2m2 && q2.mis2m1)
    {
      q2.mission2.SetActive(false);
      q22.mission2m2.SetActive(true);
      q23.mission2m3.SetActive(false);
      q24.mission2m4.SetActive(false);
      q25.mission2m5.SetActive(false);
    }
    if (!q23.mis2m3 && q22.mis2m2)
    {
      q2.mission2.SetActive(false);
      q22.mission2m2.SetActive(false);
      q23.mission2m3.SetActive(true);
      q24.mission2m4.SetActive(false);
      q25.mission2m5.SetActive(false);
    }
    if (!q24.mis2m4 && q23.mis2m3)
    {
      q2.mission2.SetActive(false);
      q22.mission2m2.SetActive(false);
      q23.mission2m3.SetActive(false);
      q24.mission2m4.SetActive(true);
      q25.mission2m5.SetActive(false);
    }
    if (!q25.mis2m5 && q24.mis2m4)
    {
      q2.mission2.SetActive(false);
      q22.mission2m2.SetActive(false);
      q23.mission2m3.SetActive(false);
      q24.mission2m4.SetActive(false);
      q25.mission2m5.SetActive(true);
    }
    if (q25.mis2m5 && q24.mis2m4)
    {
      q2.mission2.SetActive(false);
      q22.mission2m2.SetActive(false);
      q23.mission2m3.SetActive(false);
      q24.mission2m4.SetActive(false);
      q25.mission2m5.SetActive(false);
    }

    // Chain three, starting at q32, same as in Start.
    if (!q32.mis3m2)
    {
      q32.mission3m2.SetActive(true);
      q33.mission3m3.SetActive(false);
      q34.mission3m4.SetActive(false);
      q35.mission3m5.SetActive(false);
      q36.mission3m6.SetActive(false);
      q37.mission3m7.SetActive(false);
    }
    if (!q33.mis3m3 && q32.mis3m2)
    {
      q32.mission3m2.SetActive(false);
      q33.mission3m3.SetActive(true);
      q34.mission3m4.SetActive(false);
      q35.mission3m5.SetActive(false);
      q36.mission3m6.SetActive(false);
      q37.mission3m7.SetActive(false);
    }
    if (!q34.mis3m4 && q33.mis3m3)
    {
      q32.mission3m2.SetActive(false);
      q33.mission3m3.SetActive(false);
      q34.mission3m4.SetActive(true);
      q35.mission3m5.SetActive(false);
      q36.mission3m6.SetActive(false);
      q37.mission3m7.SetActive(false);
    }
    if (!q35.mis3m5 && q34.mis3m4)
    {
      q32.mission3m2.SetActive(false);
      q33.mission3m3.SetActive(false);
      q34.mission3m4.SetActive(false);
      q35.mission3m5.SetActive(true);
      q36.mission3m6.SetActive(false);
      q37.mission3m7.SetActive(false);
    }
    if (!q36.mis3m6 && q35.mis3m5)
    {
      q32.mission3m2.SetActive(false);
      q33.mission3m3.SetActive(false);
      q34.mission3m4.SetActive(false);
      q35.mission3m5.SetActive(false);
      q36.mission3m6.SetActive(true);
      q37.mission3m7.SetActive(false);
    }
    if (!q37.mis3m7 && q36.mis3m6)
    {
      q32.mission3m2.SetActive(false);
      q33.mission3m3.SetActive(false);
      q34.mission3m4.SetActive(false);
      q35.mission3m5.SetActive(false);
      q36.mission3m6.SetActive(false);
      q37.mission3m7.SetActive(true);
    }
    if (q37.mis3m7 && q36.mis3m6)
    {
      q32.mission3m2.SetActive(false);
      q33.mission3m3.SetActive(false);
      q34.mission3m4.SetActive(false);
      q35.mission3m5.SetActive(false);
      q36.mission3m6.SetActive(false);
      q37.mission3m7.SetActive(false);
    }

    // Chain four, same as in Start.
    if (!q4.mis4m1)
    {
      q4.mission4m1.SetActive(true);
      q42.mission4m2.SetActive(false);
      q43.mission4m3.SetActive(false);
      q44.mission4m4.SetActive(false);
      q45.mission4m5.SetActive(false);
      q46.mission4m6.SetActive(false);
      q47.mission4m7.SetActive(false);
    }
    if (!q42.mis4m2 && q4.mis4m1)
    {
      q4.mission4m1.SetActive(false);
      q42.mission4m2.SetActive(true);
      q43.mission4m3.SetActive(false);
      q44.mission4m4.SetActive(false);
      q45.mission4m5.SetActive(false);
      q46.mission4m6.SetActive(false);
      q47.mission4m7.SetActive(false);
    }
    if (!q43.mis4m3 && q42.mis4m2)
    {
      q4.mission4m1.SetActive(false);
      q42.mission4m2.SetActive(false);
      q43.mission4m3.SetActive(true);
      q44.mission4m4.SetActive(false);
      q45.mission4m5.SetActive(false);
      q46.mission4m6.SetActive(false);
      q47.mission4m7.SetActive(false);
    }
    if (!q44.mis4m4 && q43.mis4m3)
    {
      q4.mission4m1.SetActive(false);
      q42.mission4m2.SetActive(false);
      q43.mission4m3.SetActive(false);
      q44.mission4m4.SetActive(true);
      q45.mission4m5.SetActive(false);
      q46.mission4m6.SetActive(false);
      q47.mission4m7.SetActive(false);
    }
    if (!q45.mis4m5 && q44.mis4m4)
    {
      q4.mission4m1.SetActive(false);
      q42.mission4m2.SetActive(false);
      q43.mission4m3.SetActive(false);
      q44.mission4m4.SetActive(false);
      q45.mission4m5.SetActive(true);
      q46.mission4m6.SetActive(false);
      q47.mission4m7.SetActive(false);
    }
    if (!q46.mis4m6 && q45.mis4m5)
    {
      q4.mission4m1.SetActive(false);
      q42.mission4m2.SetActive(false);
      q43.mission4m3.SetActive(false);
      q44.mission4m4.SetActive(false);
      q45.mission4m5.SetActive(false);
      q46.mission4m6.SetActive(true);
      q47.mission4m7.SetActive(false);
    }
    if (!q47.mis4m7 && q46.mis4m6)
    {
      q4.mission4m1.SetActive(false);
      q42.mission4m2.SetActive(false);
      q43.mission4m3.SetActive(false);
      q44.mission4m4.SetActive(false);
      q45.mission4m5.SetActive(false);
      q46.mission4m6.SetActive(false);
      q47.mission4m7.SetActive(true);
    }
    if (q47.mis4m7 && q46.mis4m6)
    {
      q4.mission4m1.SetActive(false);
      q42.mission4m2.SetActive(false);
      q43.mission4m3.SetActive(false);
      q44.mission4m4.SetActive(false);
      q45.mission4m5.SetActive(false);
      q46.mission4m6.SetActive(false);
      q47.mission4m7.SetActive(false);
    }

    // Distance goals: each adds 1 once GameManager.RecordDistance reaches its threshold, then
    // disarms itself. For example, with RecordDistance 800, metersQuuest1 500 and metersQuuest2
    // 1000, only the first check fires and schet goes from 0 to 1.
    if ((isWork == true) && (GameManager.RecordDistance >= metersQuuest1))
    {
      schet = schet + 1;
      nCQ.text = "" + schet;

      isWorkStart0 = true;

      doWork();
    }
    if ((isWork2 == true) && (GameManager.RecordDistance >= metersQuuest2))
    {
      schet = schet + 1;
      nCQ.text = "" + schet;

      isWorkStart0 = true;

      doWork2();
    }
    if ((isWork3 == true) && (GameManager.RecordDistance >= metersQuuest3))
    {
      schet = schet + 1;
      nCQ.text = "" + schet;

      isWorkStart0 = true;

      doWork3();
    }
    if ((isWork4 == true) && (GameManager.RecordDistance >= metersQuuest4))
    {
      schet = schet + 1;
      nCQ.text = "" + schet;

      isWorkStart0 = true;

      doWork4();
    }
    if ((isWork5 == true) && (GameManager.RecordDistance >= metersQuuest5))
    {
      schet = schet + 1;
      nCQ.text = "" + schet;

      isWorkStart0 = true;

      doWork5();
    }
    // Power-up goals: each adds 1 once the collected count from PlayerPrefs reaches its threshold.
    if ((isWork6 == true) && (col >= colPowerUp1))
    {
      schet = schet + 1;
      nCQ.text = "" + schet;

      isWorkStart0 = true;

      doWork6();
    }
    if ((isWork7 == true) && (col >= colPowerUp2))
    {
      schet = schet + 1;
      nCQ.text = "" + schet;

      isWorkStart0 = true;

      doWork7();
    }
    if ((isWork8 == true) && (col >= colPowerUp3))
    {
      schet = schet + 1;
      nCQ.text = "" + schet;

      isWorkStart0 = true;

      doWork8();
    }
    if ((isWork9 == true) && (col >= colPowerUp4))
    {
      schet = schet + 1;
      nCQ.text = "" + schet;

      isWorkStart0 = true;

      doWork9();
    }
    if ((isWork10 == true) && (col >= colPowerUp5))
    {
      schet = schet + 1;
      nCQ.text = "" + schet;

      isWorkStart0 = true;

      doWork10();
    }
    // Chain three goals: each fires as soon as the quest's meteR is false. If meteR already starts
    // false, the check fires on the first Update.
    if ((isWork12 == true) && (q32.meteR == false))
    {
      schet = schet + 1;
      nCQ.text = "" + schet;

      isWorkStart0 = true;

      doWork12();
    }
    if ((isWork13 == true) && (q33.meteR == false))
    {
      schet = schet + 1;
      nCQ.text = "" + schet;

      isWorkStart0 = true;

      doWork13();
    }
    if ((isWork14 == true) && (q34.meteR == false))
    {
      schet = schet + 1;
      nCQ.text = "" + schet;

      isWorkStart0 = true;

      doWork14();
    }
    if ((isWork15 == true) && (q35.meteR == false))
    {
      schet = schet + 1;
      nCQ.text = "" + schet;

      isWorkStart0 = true;

      doWork15();
    }
    if ((isWork16 == true) && (q36.meteR == false))
    {
      schet = schet + 1;
      nCQ.text = "" + schet;

      isWorkStart0 = true;

      doWork16();
    }
    if ((isWork17 == true) && (q37.meteR == false))
    {
      schet = schet + 1;
      nCQ.text = "" + schet;

      isWorkStart0 = true;

      doWork17();
    }
    // Chain four goals: each fires once the quest's distanse reaches its totDist.
    if ((isWork18 == true) && (q4.distanse >= q4.totDist))
    {
      schet = schet + 1;
      nCQ.text = "" + schet;

      isWorkStart0 = true;

      doWork18();
    }
    if ((isWork19 == true) && (q42.distanse >= q42.totDist))
    {
      schet = schet + 1;
      nCQ.text = "" + schet;

      isWorkStart0 = true;

      doWork19();
    }
    if ((isWork20 == true) && (q43.distanse >= q43.totDist))
    {
      schet = schet + 1;
      nCQ.text = "" + schet;

      isWorkStart0 = true;

      doWork20();
    }
    if ((isWork21 == true) && (q44.distanse >= q44.totDist))
    {
      schet = schet + 1;
      nCQ.text = "" + schet;

      isWorkStart0 = true;

      doWork21();
    }
    if ((isWork22 == true) && (q45.distanse >= q45.totDist))
    {
      schet = schet + 1;
      nCQ.text = "" + schet;

      isWorkStart0 = true;

      doWork22();
    }
    // q46 and q47 use isWork45 and isWork47 for their goal checks. Any change to these pairs must
    // keep the numbers in step with the claim checks further down.
    if ((isWork45 == true) && (q46.distanse >= q46.totDist))
    {
      schet = schet + 1;
      nCQ.text = "" + schet;

      isWorkStart0 = true;

      doWork45();
    }
    if ((isWork47 == true) && (q47.distanse >= q47.totDist))
    {
      schet = schet + 1;
      nCQ.text = "" + schet;

      isWorkStart0 = true;

      doWork47();
    }


    // Claim checks: each takes 1 away the first time its completed flag is true. They run after
    // all the goal checks in the same frame, so a goal that is both met and claimed on load nets
    // to 0 before any repaint. For example, a goal met (+1) and its mission claimed (-1) leaves
    // schet at 0, and the badge stays gray.
    if ((isWork23 == true) && (q1.mis1m1 == true))
    {
      schet = schet - 1;
      nCQ.text = "" + schet;

      isWorkStart0 = true;

      doWork23();
    }
    if ((isWork24 == true) && (q12.mis1m2 == true))
    {
      schet = schet - 1;
      nCQ.text = "" + schet;

      isWorkStart0 = true;

      doWork24();
    }
    if ((isWork25 == true) && (q13.mis1m3 == true))
    {
      schet = schet - 1;
      nCQ.text = "" + schet;

      isWorkStart0 = true;

      doWork25();
    }
    if ((isWork26 == true) && (q14.mis1m4 == true))
    {
      schet = schet - 1;
      nCQ.text = "" + schet;

      isWorkStart0 = true;

      doWork26();
    }
    if ((isWork27 == true) && (q15.mis1m5 == true))
    {
      schet = schet - 1;
      nCQ.text = "" + schet;

      isWorkStart0 = true;

      doWork27();
    }
    // Chain two claims, one per flag from mis2m1 to mis2m5.
    if ((isWork28 == true) && (q2.mis2m1 == true))
    {
      schet = schet - 1;
      nCQ.text = "" + schet;

      isWorkStart0 = true;

      doWork28();
    }
    if ((isWork29 == true) && (q22.mis2m2 == true))
    {
      schet = schet - 1;
      nCQ.text = "" + schet;

      isWorkStart0 = true;

      doWork29();
    }
    if ((isWork30 == true) && (q23.mis2m3 == true))
    {
      schet = schet - 1;
      nCQ.text = "" + schet;

      isWorkStart0 = true;

      doWork30();
    }
    if ((isWork31 == true) && (q24.mis2m4 == true))
    {
      schet = schet - 1;
      nCQ.text = "" + schet;

      isWorkStart0 = true;

      doWork31();
    }
    if ((isWork32 == true) && (q25.mis2m5 == true))
    {
      schet = schet - 1;
      nCQ.text = "" + schet;

      isWorkStart0 = true;

      doWork32();
    }
    // Chain three claims start at q32, matching the six goal checks on meteR.
    if ((isWork34 == true) && (q32.mis3m2 == true))
    {

      schet = schet - 1;
      nCQ.text = "" + schet;

      isWorkStart0 = true;

      doWork34();
    }
    if ((isWork35 == true) && (q33.mis3m3 == true))
    {

      schet = schet - 1;
      nCQ.text = "" + schet;

      isWorkStart0 = true;

      doWork35();
    }
    if ((isWork36 == true) && (q34.mis3m4 == true))
    {
      schet = schet - 1;
      nCQ.text = "" + schet;

      isWorkStart0 = true;

      doWork36();
    }
    if ((isWork37 == true) && (q35.mis3m5 == true))
    {
      schet = schet - 1;
      nCQ.text = "" + schet;

      isWorkStart0 = true;

      doWork37();
    }
    if ((isWork38 == true) && (q36.mis3m6 == true))
    {
      schet = schet - 1;
      nCQ.text = "" + schet;

      isWorkStart0 = true;

      doWork38();
    }
    if ((isWork39 == true) && (q37.mis3m7 == true))
    {
      schet = schet - 1;
      nCQ.text = "" + schet;

      isWorkStart0 = true;

      doWork39();
    }
    // Chain four claims for q4 to q45, guarded by isWork40 to isWork44.
    if ((isWork40 == true) && (q4.mis4m1 == true))
    {
      schet = schet - 1;
      nCQ.text = "" + schet;

      isWorkStart0 = true;

      doWork40();
    }
    if ((isWork41 == true) && (q42.mis4m2 == true))
    {
      schet = schet - 1;
      nCQ.text = "" + schet;

      isWorkStart0 = true;

      doWork41();
    }

    if ((isWork42 == true) && (q43.mis4m3 == true))
    {
      schet = schet - 1;
      nCQ.text = "" + schet;

      isWorkStart0 = true;

      doWork42();
    }
    if ((isWork43 == true) && (q44.mis4m4 == true))
    {
      schet = schet - 1;
      nCQ.text = "" + schet;

      isWorkStart0 = true;

      doWork43();
    }
    if ((isWork44 == true) && (q45.mis4m5 == true))
    {
      schet = schet - 1;
      nCQ.text = "" + schet;

      isWorkStart0 = true;

      doWork44();
    }

    // q46 and q47 claims use isWork46 and isWork48, interleaved with the goal guards isWork45 and
    // isWork47.
    if ((isWork46 == true) && (q46.mis4m6 == true))
    {
      schet = schet - 1;
      nCQ.text = "" + schet;

      isWorkStart0 = true;

      doWork46();
    }

    if ((isWork48 == true) && (q47.mis4m7 == true))
    {
      schet = schet - 1;
      nCQ.text = "" + schet;

      isWorkStart0 = true;

      doWork48();
    }
  }




  /// <summary>
  /// Disarms the first distance goal check so it does not add again on later frames. The method is
  /// public, so calling it from outside also switches the check off until the next Start.
  /// </summary>
  public void doWork()
  {
    isWork = false;
  }
  public void doWork2()
  {
    isWork2 = false;
  }
  public void doWork3()
  {
    isWork3 = false;
  }
  public void doWork4()
  {
    isWork4 = false;
  }
  public void doWork5()
  {
    isWork5 = false;
  }
  /// <summary>
  /// The power-up goal checks are disarmed the same way, one method per threshold.
  /// </summary>
  public void doWork6()
  {
    isWork6 = false;
  }
  public void doWork7()
  {
    isWork7 = false;
  }
  public void doWork8()
  {
    isWork8 = false;
  }
  public void doWork9()
  {
    isWork9 = false;
  }
  public void doWork10()
  {
    isWork10 = false;
  }
  /// <summary>
  /// Disarms the chain three goal checks. Without this, a meteR that stays false would add 1 on
  /// every frame.
  /// </summary>
  public void doWork12()
  {
    isWork12 = false;
  }
  public void doWork13()
  {
    isWork13 = false;
  }
  public void doWork14()
  {
    isWork14 = false;
  }
  public void doWork15()
  {
    isWork15 = false;
  }
  public void doWork16()
  {
    isWork16 = false;
  }
  public void doWork17()
  {
    isWork17 = false;
  }
  /// <summary>
  /// Disarms the chain four goal checks once distanse has reached totDist.
  /// </summary>
  public void doWork18()
  {
    isWork18 = false;
  }
  public void doWork19()
  {
    isWork19 = false;
  }
  public void doWork20()
  {
    isWork20 = false;
  }
  public void doWork21()
  {
    isWork21 = false;
  }
  public void doWork22()
  {
    isWork22 = false;
  }
  /// <summary>
  /// Disarms the claim checks, so each completed flag takes 1 away only once, even though the flags
  /// are reread every frame while the count is positive.
  /// </summary>
  public void doWork23()
  {
    isWork23 = false;
  }
  public void doWork24()
  {
    isWork24 = false;
  }
  public void doWork25()
  {
    isWork25 = false;
  }
  public void doWork26()
  {
    isWork26 = false;
  }
  public void doWork27()
  {
    isWork27 = false;
  }
  public void doWork28()
  {
    isWork28 = false;
  }
  public void doWork29()
  {
    isWork29 = false;
  }
  public void doWork30()
  {
    isWork30 = false;
  }
  public void doWork31()
  {
    isWork31 = false;
  }
  public void doWork32()
  {
    isWork32 = false;
  }
  public void doWork34()
  {
    isWork34 = false;
  }
  public void doWork35()
  {
    isWork35 = false;
  }
  public void doWork36()
  {
    isWork36 = false;
  }
  public void doWork37()
  {
    isWork37 = false;
  }
  public void doWork38()
  {
    isWork38 = false;
  }
  public void doWork39()
  {
    isWork39 = false;
  }
  public void doWork40()
  {
    isWork40 = false;
  }
  public void doWork41()
  {
    isWork41 = false;
  }
  public void doWork42()
  {
    isWork42 = false;
  }
  public void doWork43()
  {
    isWork43 = false;
  }
  public void doWork44()
  {
    isWork44 = false;
  }

  /// <summary>
  /// Goal guard for q46, placed between the claim guards for q45 and q46.
  /// </summary>
  public void doWork45()
  {
    isWork45 = false;
  }

  /// <summary>
  /// Claim guard for q46.
  /// </summary>
  public void doWork46()
  {
    isWork46 = false;
  }
  /// <summary>
  /// Goal guard for q47.
  /// </summary>
  public void doWork47()
  {
    isWork47 = false;
  }
  /// <summary>
  /// Claim guard for q47.
  /// </summary>
  public void doWork48()
  {
    isWork48 = false;
  }
  /// <summary>
  /// Ends the current repaint. The next change to schet sets the flag again and triggers another
  /// repaint.
  /// </summary>
  public void doWorkStart0()
  {
    isWorkStart0 = false;
  }
}
