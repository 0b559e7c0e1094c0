using UnityEngine;
using UnityEngine.UI;

public class Title_ButtonCtrl : MonoBehaviour {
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
		GameObject.Find ("Copyright").GetComponent<Text> ().text = "(C) Sample Studio 2018-" + System.DateTime.Now.Year.ToString ();

		soundM = GameObject.Find ("SoundManager").GetComponent<SoundManager> ();
		soundM.bgmStop ();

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

		// Once a button is chosen pbn leaves -1, so further clicks are ignored.
		if (pbn == -1) {
			if (Input.GetMouseButtonDown (0)) {
				tp = Camera.main.ScreenToWorldPoint (Input.mousePosition);
				col = Physics2D.OverlapPoint (tp);
				if (col != null) {
					if (col.gameObject.tag == "Button_NewGame") {
						buttonSR = col.gameObject.GetComponent<SpriteRenderer> ();
						soundM.sePlay (1, 0.75f);
						pbn = 0;
					} else if (col.gameObject.tag == "Button_Ranking") {
						buttonSR = col.gameObject.GetComponent<SpriteRenderer> ();
						soundM.sePlay (1, 0.75f);
						pbn = 1;
					} else if (col.gameObject.tag == "Button_Manual") {
						buttonSR = col.gameObject.GetComponent<SpriteRenderer> ();
						soundM.sePlay (1, 0.75f);
						pbn = 2;
					} else if (col.gameObject.tag == "Button_STest") {
						buttonSR = col.gameObject.GetComponent<SpriteRenderer> ();
						soundM.sePlay (1, 0.75f);
						pbn = 3;
					}
				}
			}
		} else {
			pbc--;
			if (pbc > 45) {
				if ((pbc - 45) % 10 == 9) {
					buttonSR.color = new Color (0.5f, 0.5f, 0.5f);
				} else if ((pbc - 45) % 10 == 4) {
					buttonSR.color = new Color (1f, 1f, 1f);
				}
			} else if (pbc == 45) {
				FadeChange.isFadeOut = true;
			} else if (pbc <= 0) {
				// The SoundManager is carried into the next scene.
				DontDestroyOnLoad (GameObject.Find ("SoundManager"));
				switch (pbn) {
				// BGM is stopped here only for game and sound test; the ranking and manual screens
				// stop it in their own Start.
				case 0: soundM.bgmStop (); Application.LoadLevel ("game"); break;
				case 1: Application.LoadLevel ("ranking"); break;
				case 2: Application.LoadLevel ("manual"); break;
				case 3: soundM.bgmStop (); Application.LoadLevel ("stest"); break;
				}
			}
		}
	}
}
