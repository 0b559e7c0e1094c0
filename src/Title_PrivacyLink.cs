/*
 * Opens the privacy page in a browser when a click lands on this object's own collider.
 */
using UnityEngine;

public class Title_PrivacyLink : MonoBehaviour {
	private Vector2 tp;
	private Collider2D col;
	
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			tp = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			col = Physics2D.OverlapPoint (tp);
			if (col != null && col.gameObject == this.gameObject) {
				Application.OpenURL("https://sample-studio.example/unity/privacy");
			}
		}
	}
}
