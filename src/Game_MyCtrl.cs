/*
 * Drives one of two player characters, selected by mychr, while gamef is 1 and the game is not
 * paused. It moves left or right from the btn held flags and fires a MyBeam prefab on a countdown
 * that shortens with level. It loses a life on contact with an EnBeam and reports lives to
 * Game_FinishJudge. NumReset must run before play to set position, lives and the first shot.
 * Positions are kept in hundredths of world units.
 */
using UnityEngine;

public class Game_MyCtrl : MonoBehaviour {
	public int mychr;

	private float myx;
	private float myvx;
	private int mylife;
	private int mydam;
	private int mybm;

	public Sprite[] Chr;
	private Game_FinishJudge bgFJ;
	private SoundManager soundM;

	void Awake () {
		bgFJ = GameObject.Find ("backg").GetComponent<Game_FinishJudge> ();
		soundM = GameObject.Find ("SoundManager").GetComponent<SoundManager> ();
	}

	void Update () {
		if (Game_FinishJudge.gamef == 1) {
			if (!Game_FinishJudge.pausef) {
				// mychr 0 reads columns 0 and 1, mychr 1 reads columns 2 and 3; left wins when
				// both are held.
				if (Game_GetButton.btn [0, mychr * 2]) {
					myvx = -1.5f;
				} else if (Game_GetButton.btn [0, mychr * 2 + 1]) {
					myvx = 1.5f;
				} else {
					myvx = 0f;
				}

				myx += myvx;
				if (myx < -192f) {
					myx = -192f;
				}
				if (myx > 192f) {
					myx = 192f;
				}
				transform.position = new Vector3 (myx / 100f, -0.64f, 0f);

				mybm--;
				if (mybm <= 0) {
					// Example: level 4 gives 60 - 2*3 = 54 frames between shots; the Max keeps it
					// from going under 14.
					mybm = Mathf.Max(60 - Mathf.FloorToInt(Game_FinishJudge.level / 2) * 3, 14);
					GameObject myb = Resources.Load ("Prefabs/MyBeam") as GameObject;
					GameObject mybc = Instantiate (myb);
					mybc.transform.localPosition = new Vector3 (myx / 100f, -0.48f, 0f);
				}

				if (mydam > 0) {
					mydam--;
					GetComponent<SpriteRenderer> ().sprite = Chr [1];
				} else {
					GetComponent<SpriteRenderer> ().sprite = Chr [0];
				}
			}
		} else if (Game_FinishJudge.gamef == 2) {
			GetComponent<SpriteRenderer> ().sprite = Chr [2];
		} else if (Game_FinishJudge.gamef == 3) {
			GetComponent<SpriteRenderer> ().sprite = Chr [1];
		}
	}

	void OnTriggerStay2D (Collider2D col) {
		if (Game_FinishJudge.gamef == 1) {
			if (!Game_FinishJudge.pausef) {
				if (col.gameObject.tag == "EnBeam" && mydam == 0) {
					soundM.sePlay (4, 0.75f);
					mylife--;
					bgFJ.DrawLife (mychr, mylife);
					// OnTriggerStay2D fires on every physics step while overlapping. The mydam ==
					// 0 check plus these 10 frames stop one beam from hitting repeatedly. A beam
					// is destroyed only when it deals damage.
					mydam = 10;
					if (mylife <= 0) {
						bgFJ.GameOverFlug ();
					}
					Destroy (col.gameObject);
				}
			}
		}
	}

	public void NumReset () {
		// mychr 0 starts at -100 and mychr 1 at 100.
		myx = mychr * 200f - 100f;
		myvx = 0f;
		mylife = 5;
		bgFJ.DrawLife (mychr, mylife);
		mydam = 0;
		// Staggers the first shot. mychr 0 gets 1 and fires on its first frame. mychr 1 at level 0
		// gets 1*30+1 = 31 frames.
		mybm = (int)(mychr * Mathf.Max(30f - Mathf.FloorToInt(Game_FinishJudge.level / 2) * 1.5f, 7f) + 1f);
		transform.position = new Vector3 (myx / 100f, -0.64f, 0f);
		GetComponent<SpriteRenderer> ().sprite = Chr [0];
	}
}
