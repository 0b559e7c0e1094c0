/*
 * Logo screen timer: starts a ranking fetch, fades in on frame 1, fades out on frame 200 and loads
 * the title on frame 240.
 */
using UnityEngine;

public class RogoTimer : MonoBehaviour {
	private int rogocnt;

	void Start () {
		GameObject.Find ("QuickRanking").GetComponent<QuickRanking> ().FetchRanking (null);
		rogocnt = 0;
	}

	void Update () {
		rogocnt++;
		if (rogocnt == 1) {
			FadeChange.isFadeIn = true;
		} else if (rogocnt == 200) {
			FadeChange.isFadeOut = true;
		} else if (rogocnt == 240) {
			Application.LoadLevel ("title");
		}
	}
}
