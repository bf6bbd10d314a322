using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Distance mission: once the best run reaches meters, the claim button gives creditBonus once,
/// saved under "mis1m1".
/// </summary>
public class Quest1 : MonoBehaviour {

	public Text statusText;
	public Image imgQuest;
	public AudioClip pressQuest;
	public float meters;
	public int creditBonus;
	public Button compl;

	public GameObject mission1;

	public bool mis1m1;

	bool active2;

	bool isWork;
	bool isWork2;

		
	// Use this for initialization
	void Start () {
		statusText.text = PlayerPrefs.GetString("statusText");
		mis1m1 = PlayerPrefsX.GetBool("mis1m1");
		// Toggles rather than sets, so the claim button's state depends on its scene value; Update
		// toggles it back when the target is reached.
		compl.enabled = !compl.enabled;
		isWork = true;
	}

	public void Record() {}

	// Update is called once per frame
	void Update () {
		
		if (isWork) {
			// A record equal to meters shows complete too, as OnClick pays out on equality.
			if ((meters <= GameManager.RecordDistance && !mis1m1)) {
				compl.enabled = !compl.enabled;
				imgQuest.color = new Color32(13, 64, 6, 124);
				statusText.text = "Mission Complated";
				// The "statusText" key is shared by every mission, so any completed mission makes
				// all of them load that text next start.
				PlayerPrefs.SetString("statusText", "Mission Complated");
				doWork();
			}
			if (meters > GameManager.RecordDistance) {
				imgQuest.color = new Color32(64, 6, 6, 124);
				statusText.text = "Mission not Complete";
			}
			// Already-claimed missions stop checking once the record passes the target.
			if (meters < GameManager.RecordDistance && mis1m1)
            {
				doWork();
			}
		}
		if (mis1m1) {
			mission1.SetActive(false);
		}
	}	

	public void doWork() {
		isWork = false;
	}

	public void OnClick() {
		// Nothing here blocks a repeat claim; the panel is hidden only on the next Update once
		// mis1m1 is set.
		if (GameManager.RecordDistance >= meters) {
				GameManager.TotalCredits += creditBonus;
				SoundManager.PlaySfx("Mis_complate");
				mis1m1 = true;
				PlayerPrefsX.SetBool("mis1m1",true);
			}
	}

}
