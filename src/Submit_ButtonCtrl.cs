/*
 * Score submit screen: sets the heading, stops BGM and drifts its object. It waits for a click on
 * OK, blinks that button, fades out and loads the title.
 */
using UnityEngine;

public class Submit_ButtonCtrl : MonoBehaviour {
	private int pbn;
	private int pbc;

	private float scrx;
	private float scry;
	private float scrz;

	private Vector2 tp;
	private Collider2D col;
	private SpriteRenderer buttonSR;

	private SoundManager soundM;

	void Start () {
		GameObject.Find ("CharParent_SScoreNC").GetComponent<CharParent> ().SetText ("SCORE SUBMIT", 1f, 1f, 1f);

		soundM = GameObject.Find ("SoundManager").GetComponent<SoundManager> ();
		soundM.bgmStop ();

		pbn = -1;
		// 105 frames gives about 60 frames of blinking, then a 45-frame fade before the title
		// loads.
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
				col = Physics2D.OverlapPoint (tp);
				if (col != null) {
					if (col.gameObject.tag == "Button_OK") {
						buttonSR = col.gameObject.GetComponent<SpriteRenderer> ();
						soundM.sePlay (2, 0.75f);
						pbn = 0;
					}
				}
			}
		} else {
			pbc--;
			// Every 5 frames the button alternates between grey and white, starting grey on the
			// first countdown frame.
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
