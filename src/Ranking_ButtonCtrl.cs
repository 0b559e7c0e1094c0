/*
 * Runs both the ranking and manual screens, told apart by scene name. It sets the heading, stops
 * BGM and drifts its object diagonally. On the ranking scene it fetches and displays the ranking
 * before accepting input. A click then fades out and loads the title.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Ranking_ButtonCtrl : MonoBehaviour {
	private int pbn;
	private int pbc;

	private float scrx;
	private float scry;
	private float scrz;

	private int ranklc;

	private SoundManager soundM;

	void Start () {
		if (SceneManager.GetActiveScene ().name == "ranking") {
			GameObject.Find ("CharParent_SimpleMNC").GetComponent<CharParent> ().SetText ("SCORE RANKING", 1f, 1f, 1f);
		} else {
			GameObject.Find ("CharParent_SimpleMNC").GetComponent<CharParent> ().SetText ("SIMPLE MANUAL", 1f, 1f, 1f);
		}

		soundM = GameObject.Find ("SoundManager").GetComponent<SoundManager> ();
		soundM.bgmStop ();

		pbn = -1;
		pbc = 46;

		if (SceneManager.GetActiveScene ().name == "ranking") {
			// ranklc 32 sends the fetch on the first frame (count 31) and fills the text 30 frames
			// later at count 1. Clicks are ignored until the count ends.
			ranklc = 32;
		} else {
			ranklc = 0;
		}

		FadeChange.isFadeIn = true;
	}

	void Update () {
		scrx = transform.position.x;
		scry = transform.position.y;
		scrz = transform.position.z;

		scrx -= 0.0025f;
		scry += 0.0025f;
		// x falls and y rises by 0.0025 per frame, each wrapping across ±0.16, so the drift
		// repeats every 128 frames.
		if (scrx <= -0.16f) {
			scrx = 0.16f;
		}
		if (scry >= 0.16f) {
			scry = -0.16f;
		}

		transform.position = new Vector3 (scrx, scry, 0);

		if (ranklc > 0) {
			ranklc--;
			if (ranklc == 31) {
				GameObject.Find ("QuickRanking").GetComponent<QuickRanking> ().FetchRanking (null);
			} else if (ranklc == 1) {
				GameObject.Find ("Game_Ranking").GetComponent<Text> ().text = GameObject.Find ("QuickRanking").GetComponent<QuickRanking> ().GetRankingByText ();
			}
		} else if (pbn == -1) {
			if(Input.GetMouseButtonDown(0)){
				soundM.sePlay (2, 0.75f);
				pbn = 0;
			}
		} else {
			pbc--;
			// pbc starts at 46, so the fade begins on the first frame after the click, and the
			// title loads 45 frames later.
			if (pbc == 45) {
				FadeChange.isFadeOut = true;
			} else if (pbc <= 0) {
				// Keeps the SoundManager alive through the scene load.
				DontDestroyOnLoad (GameObject.Find ("SoundManager"));
				Application.LoadLevel ("title");
			}
		}
	}
}
