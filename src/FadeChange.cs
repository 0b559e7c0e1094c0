using UnityEngine;

/// <summary>
/// Black sprite over the whole screen, opaque when its scene starts. While isFadeIn it clears over
/// 40 frames, while isFadeOut it darkens over 40 frames; each flag turns false when its fade ends.
/// </summary>
public class FadeChange : MonoBehaviour {
	public static bool isFadeIn;
	public static bool isFadeOut;

	private int fadec;
	private SpriteRenderer fadeSR;

	void Start () {
		fadeSR = GetComponent<SpriteRenderer> ();
		fadec = 40;
		fadeSR.color = new Color (0f, 0f, 0f, fadec * 0.025f);
	}

	void Update () {
		if (isFadeIn) {
			fadec--;
			if (fadec <= 0) {
				isFadeIn = false;
			}
		} else if (isFadeOut) {
			fadec++;
			if (fadec >= 40) {
				isFadeOut = false;
			}
		}
		fadeSR.color = new Color (0f, 0f, 0f, fadec * 0.025f);
	}
}
