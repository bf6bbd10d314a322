using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Distance mission saved under "mis1m2"; pays creditBonus once the best run reaches meters1m2.
/// </summary>
public class Quest1_2 : MonoBehaviour {

	public Text statusText;
	public Image imgQuest;
	public AudioClip pressQuest;
	public float meters1m2;
	public int creditBonus;
	public Button compl;

	public GameObject mission1m2;

	public bool mis1m2;

	bool active2;

	bool isWork;
	bool isWork2;

		
	// Use this for initialization
	void Start () {
		statusText.text = PlayerPrefs.GetString("statusText");
		mis1m2 = PlayerPrefsX.GetBool("mis1m2");
		// Toggles the claim button's enabled state from its scene value; Update toggles it again
		// when the target is reached.
		compl.enabled = !compl.enabled;
		isWork = true;
	}

	public void Record() {}

	// Update is called once per frame
	void Update () {
		
		if (isWork) {
			// A record equal to meters1m2 shows complete too, as OnClick pays out on equality.
			if ((meters1m2 <= GameManager.RecordDistance && !mis1m2)) {
				compl.enabled = !compl.enabled;
				imgQuest.color = new Color32(13, 64, 6, 124);
				statusText.text = "Mission Complated";
				// "statusText" is one key for all missions, so this text loads for every mission
				// afterward.
				PlayerPrefs.SetString("statusText", "Mission Complated");
				doWork();
			}
			if (meters1m2 > GameManager.RecordDistance) {
				imgQuest.color = new Color32(64, 6, 6, 124);
				statusText.text = "Mission not Complete";
			}
			if (meters1m2 < GameManager.RecordDistance && mis1m2)
            {
				doWork();
			}
		}
		if (mis1m2) {
			mission1m2.SetActive(false);
		}
	}	

	public void doWork() {
		isWork = false;
	}

	public void OnClick() {
		// The panel is hidden only by the next Update after mis1m2 is set, so repeat clicks in
		// that frame are not blocked here.
		if (GameManager.RecordDistance >= meters1m2) {
				GameManager.TotalCredits += creditBonus;
				SoundManager.PlaySfx("Mis_complate");
				mis1m2 = true;
				PlayerPrefsX.SetBool("mis1m2",true);
			}
	}

}
