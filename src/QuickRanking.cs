using System;
using System.Collections.Generic;
using NCMB;
using UnityEngine;

/// <summary>
/// Online score ranking on NCMB: saves scores to the class "QuickRanking" and keeps the ten highest
/// from the last fetch. An NCMB error leaves the kept scores and the count as they were.
/// </summary>
public class QuickRanking : MonoBehaviour {
	public static QuickRanking Instance;

	public int PlayerCount;

	private List<NCMBObject> rankingList = new List<NCMBObject> ();

	void Awake () {
		Instance = this;
	}

	public void SaveRanking (string name, int score, Action callback) {
		NCMBObject record = new NCMBObject ("QuickRanking");
		record ["name"] = name;
		record ["score"] = score;
		record.SaveAsync ((NCMBException e) => {
			if (callback != null) callback ();
		});
	}

	public void FetchRanking (Action callback) {
		NCMBQuery<NCMBObject> query = new NCMBQuery<NCMBObject> ("QuickRanking");
		query.OrderByDescending ("score");
		query.Limit = 10;
		query.FindAsync ((List<NCMBObject> objList, NCMBException e) => {
			if (e == null) {
				rankingList = objList;
			}
			if (callback != null) callback ();
		});
	}

	public string GetRankingByText () {
		string text = "";
		for (int i = 0; i < rankingList.Count; i++) {
			text += (i + 1) + ". " + rankingList [i] ["name"] + " : " + rankingList [i] ["score"] + "\n";
		}
		return text;
	}

	public void FetchPlayerCount (Action callback) {
		NCMBQuery<NCMBObject> query = new NCMBQuery<NCMBObject> ("QuickRanking");
		query.CountAsync ((int count, NCMBException e) => {
			if (e == null) {
				PlayerCount = count;
			}
			if (callback != null) callback ();
		});
	}
}
