/*
 * Moves a beam up 3 hundredths of a world unit per unpaused play frame. It destroys the beam at
 * height 116 hundredths, or as soon as gamef is no longer 1.
 */
using UnityEngine;

public class Game_MyBeamCtrl : MonoBehaviour {
	private float mbex;
	private float mbey;

	void Start () {
		mbex = transform.position.x * 100f;
		mbey = transform.position.y * 100f;
	}

	void Update () {
		if (Game_FinishJudge.gamef == 1) {
			if (!Game_FinishJudge.pausef) {
				mbey += 3f;
				transform.position = new Vector3 (mbex / 100f, mbey / 100f, 0f);
				if (mbey >= 116f) {
					Destroy (gameObject);
				}
			}
		} else {
			Destroy (gameObject);
		}
	}
}
