/*
 * Shows the player's score padded to six digits and sends the typed name with that score to the
 * ranking when NSend is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class Submit_NameSend : MonoBehaviour {
	private bool submitf;
	private string playerName;
	private InputField nameIF;
	private Text yscoreT;
	private QuickRanking rankQR;

	// Use this for initialization
	void Start () {
		nameIF = GameObject.Find ("NameSpace").GetComponent<InputField> ();
		yscoreT = GameObject.Find ("YourScore").GetComponent<Text> ();
		rankQR = GameObject.Find ("QuickRanking").GetComponent<QuickRanking> ();
		rankQR.FetchRanking (null);

		yscoreT.text = "あなたのスコア : " + Game_FinishJudge.score.ToString ("D6");
		submitf = false;
	}

	public void NSend () {
		// submitf turns later calls into no-ops, so one scene visit sends at most one entry.
		if (!submitf) {
			submitf = true;

			playerName = nameIF.text;
			rankQR.SaveRanking (playerName, Game_FinishJudge.score, null);
		}
	}
}
