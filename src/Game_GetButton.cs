/*
 * Reads five game inputs every frame and publishes them in the static btn table for other scripts
 * to read. The inputs are left and right for two sides, plus pause. On touch devices each touch is
 * hit-tested against colliders; otherwise they come from input axes and a button. Row 0 of btn
 * says whether an input is held, row 1 is true only on the frame the press starts, and row 2 only
 * on the frame it is released. itsbtno keeps last frame's held state so these edges can be
 * derived.
 */
using UnityEngine;

public class Game_GetButton : MonoBehaviour {
	private bool itsf;
	private int itc;
	private float itx;
	private float ity;
	public static bool[,] btn = new bool[3, 5];
	private bool[] itsbtnf = new bool[5];
	private bool[] itsbtno = new bool[5];

	public LayerMask[] ckLM;
	private Vector2 tp;
	private Collider2D col;

	void Start () {
		// touchSupported is read once, so the touch or axis path stays fixed for this component's
		// lifetime.
		itsf = Input.touchSupported;
	}

	void Update () {
		if (itsf) {
			// The touch loop only ever sets flags to true, so they are cleared first; a button
			// with no touch over it stays false.
			for (int i = 0; i < 5; i++) {
				itsbtnf [i] = false;
			}
			itc = Input.touchCount;
			for (int i = 0; i < itc; i++) {
				itx = Input.touches [i].position.x;
				ity = Input.touches [i].position.y;
				tp = Camera.main.ScreenToWorldPoint(new Vector3(itx, ity, 0));

				// Each button is tested with its own mask, so ckLM needs at least five entries,
				// and a hit counts only if the tag also matches. Several touches can light
				// different buttons in one frame.
				col = Physics2D.OverlapPoint (tp, ckLM [0]);
				if (col != null && col.gameObject.tag == "Button_ArrowLeftL") {
					itsbtnf [0] = true;
				}
				col = Physics2D.OverlapPoint (tp, ckLM [1]);
				if (col != null && col.gameObject.tag == "Button_ArrowRightL") {
					itsbtnf [1] = true;
				}
				col = Physics2D.OverlapPoint (tp, ckLM [2]);
				if (col != null && col.gameObject.tag == "Button_ArrowLeftR") {
					itsbtnf [2] = true;
				}
				col = Physics2D.OverlapPoint (tp, ckLM [3]);
				if (col != null && col.gameObject.tag == "Button_ArrowRightR") {
					itsbtnf [3] = true;
				}
				col = Physics2D.OverlapPoint (tp, ckLM [4]);
				if (col != null && col.gameObject.tag == "Button_Pause") {
					itsbtnf [4] = true;
				}
			}
		} else {
			// Axis sign picks the direction: below zero is left, above zero is right, so one axis
			// never sets both.
			itsbtnf [0] = Input.GetAxisRaw ("Arrow_XL") < 0;
			itsbtnf [1] = Input.GetAxisRaw ("Arrow_XL") > 0;
			itsbtnf [2] = Input.GetAxisRaw ("Arrow_XR") < 0;
			itsbtnf [3] = Input.GetAxisRaw ("Arrow_XR") > 0;
			itsbtnf [4] = Input.GetButton ("Pause");
		}
		// [i][0] = pressing
		// [i][1] = down
		// [i][2] = up
		if (itsbtnf [0]) {
			btn [0, 0] = true;
			btn [1, 0] = !itsbtno [0];
			btn [2, 0] = false;
			itsbtno [0] = true;
		} else {
			btn [0, 0] = false;
			btn [1, 0] = false;
			btn [2, 0] = itsbtno [0];
			itsbtno [0] = false;
		}
		if (itsbtnf [1]) {
			btn [0, 1] = true;
			btn [1, 1] = !itsbtno [1];
			btn [2, 1] = false;
			itsbtno [1] = true;
		} else {
			btn [0, 1] = false;
			btn [1, 1] = false;
			btn [2, 1] = itsbtno [1];
			itsbtno [1] = false;
		}
		if (itsbtnf [2]) {
			btn [0, 2] = true;
			btn [1, 2] = !itsbtno [2];
			btn [2, 2] = false;
			itsbtno [2] = true;
		} else {
			btn [0, 2] = false;
			btn [1, 2] = false;
			btn [2, 2] = itsbtno [2];
			itsbtno [2] = false;
		}
		if (itsbtnf [3]) {
			btn [0, 3] = true;
			btn [1, 3] = !itsbtno [3];
			btn [2, 3] = false;
			itsbtno [3] = true;
		} else {
			btn [0, 3] = false;
			btn [1, 3] = false;
			btn [2, 3] = itsbtno [3];
			itsbtno [3] = false;
		}
		if (itsbtnf [4]) {
			btn [0, 4] = true;
			btn [1, 4] = !itsbtno [4];
			btn [2, 4] = false;
			itsbtno [4] = true;
		} else {
			btn [0, 4] = false;
			btn [1, 4] = false;
			btn [2, 4] = itsbtno [4];
			itsbtno [4] = false;
		}
	}
}
