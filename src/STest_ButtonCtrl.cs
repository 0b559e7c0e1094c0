/*
 * Sound test screen. It shows BGM and SE track numbers as two digits, steps them with next and
 * previous buttons, and plays the selection. On OK it blinks the button, fades out and returns to
 * the title with BGM stopped. While pbn is -1 Update handles clicks; after OK it only runs the
 * exit countdown.
 */
using UnityEngine;

public class STest_ButtonCtrl : MonoBehaviour {
	private int bgmtrack;
	private int setrack;
	private int pbn;
	private int pbc;

	private float scrx;
	private float scry;
	private float scrz;

	private Vector2 tp;
	private Collider2D col;
	private CharParent charPBGM;
	private CharParent charPSE;
	private SpriteRenderer buttonSR;

	private SoundManager soundM;

	void Start () {
		GameObject.Find ("CharParent_STestNC").GetComponent<CharParent> ().SetText ("SOUND TEST MODE", 1f, 1f, 1f);
		GameObject.Find ("CharParent_BGMNC").GetComponent<CharParent> ().SetText ("BGM", 0.5f, 0.5f, 0.75f);
		GameObject.Find ("CharParent_SENC").GetComponent<CharParent> ().SetText ("SE", 0.75f, 0.5f, 0.5f);
		charPBGM = GameObject.Find ("CharParent_BGMTrack").GetComponent<CharParent> ();
		charPSE = GameObject.Find ("CharParent_SETrack").GetComponent<CharParent> ();

		soundM = GameObject.Find ("SoundManager").GetComponent<SoundManager> ();
		soundM.bgmStop ();
		bgmtrack = 0;
		setrack = 0;
		charPBGM.SetText (bgmtrack.ToString ("D2"), 1f, 1f, 1f);
		charPSE.SetText (setrack.ToString ("D2"), 1f, 1f, 1f);

		pbn = -1;
		pbc = 105;

		FadeChange.isFadeIn = true;
	}

	void Update () {
		scrx = transform.position.x;
		scry = transform.position.y;
		scrz = transform.position.z;

		scrx -= 0.0025f;
		scry += 0.0025f;
		if (scrx <= -0.16f) {
			scrx = 0.16f;
		}
		if (scry >= 0.16f) {
			scry = -0.16f;
		}

		transform.position = new Vector3 (scrx, scry, 0);

		if (pbn == -1) {
			if (Input.GetMouseButtonDown (0)) {
				tp = Camera.main.ScreenToWorldPoint (Input.mousePosition);
				// No layer mask is passed, so any collider can be hit; only its tag decides the
				// action.
				col = Physics2D.OverlapPoint (tp);
				if (col != null) {
					if (col.gameObject.tag == "Button_OK") {
						buttonSR = col.gameObject.GetComponent<SpriteRenderer> ();
						soundM.sePlay (2, 0.75f);
						pbn = 0;
					} else if (col.gameObject.tag == "Button_BNext") {
						// BGM index cycles over 0 to 2; adding 2 mod 3 steps back without going
						// negative, e.g. 0 becomes 2.
						bgmtrack = (bgmtrack + 1) % 3;
						charPBGM.SetText (bgmtrack.ToString ("D2"), 1f, 1f, 1f);
					} else if (col.gameObject.tag == "Button_BPrev") {
						bgmtrack = (bgmtrack + 2) % 3;
						charPBGM.SetText (bgmtrack.ToString ("D2"), 1f, 1f, 1f);
					} else if (col.gameObject.tag == "Button_BPlay") {
						// Track 0 means stop; 1 and 2 play bgmtrack clips 0 and 1.
						if (bgmtrack == 0) {
							soundM.bgmStop ();
						} else {
							soundM.bgmPlay (bgmtrack - 1, 0.5f);
						}
					} else if (col.gameObject.tag == "Button_SNext") {
						// SE index cycles over 0 to 6, matching the seven setrack clips; adding 6
						// mod 7 steps back.
						setrack = (setrack + 1) % 7;
						charPSE.SetText (setrack.ToString ("D2"), 1f, 1f, 1f);
					} else if (col.gameObject.tag == "Button_SPrev") {
						setrack = (setrack + 6) % 7;
						charPSE.SetText (setrack.ToString ("D2"), 1f, 1f, 1f);
					} else if (col.gameObject.tag == "Button_SPlay") {
						soundM.sePlay (setrack, 0.75f);
					}
				}
			}
		} else {
			pbc--;
			// From pbc 104 down to 46, (pbc-45) runs 59 to 1: remainder 9 darkens the button and 4
			// restores it, toggling every 5 frames. The fade starts at 45 and the scene loads 45
			// frames later.
			if (pbc > 45) {
				if ((pbc - 45) % 10 == 9) {
					buttonSR.color = new Color (0.5f, 0.5f, 0.5f);
				} else if ((pbc - 45) % 10 == 4) {
					buttonSR.color = new Color (1f, 1f, 1f);
				}
			} else if (pbc == 45) {
				FadeChange.isFadeOut = true;
			} else if (pbc <= 0) {
				soundM.bgmStop ();
				DontDestroyOnLoad (GameObject.Find ("SoundManager"));
				Application.LoadLevel ("title");
			}
		}
	}
}
