/*
 * Tests QuickRanking on a new temporary store directory named through NCMB_STORE: fetching keeps
 * the ten highest scores in descending order, and a corrupt store file still runs the callback but
 * leaves the scores and count from the earlier fetch.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The ranking's rules, through QuickRanking on the NCMB replacement's store.
public class QuickRankingTests
{
	private string store = Directory.CreateTempSubdirectory ().FullName;
	private QuickRanking ranking = new GameObject ("QuickRanking").AddComponent<QuickRanking> ();

	public QuickRankingTests ()
	{
		Environment.SetEnvironmentVariable ("NCMB_STORE", store);
	}

	[Fact]
	public void ElevenSavedScoresGiveTheTenHighestAndACountOfEleven ()
	{
		// Scores are i*7 mod 11, giving each of 0 to 10 once, so P11 with 0 is the one left out of
		// the ten.
		for (int i = 1; i <= 11; i++) ranking.SaveRanking ("P" + i, i * 7 % 11, null);
		bool fetched = false;
		ranking.FetchRanking (() => fetched = true);
		ranking.FetchPlayerCount (null);
		Assert.True (fetched);
		Assert.Equal ("1. P3 : 10\n2. P6 : 9\n3. P9 : 8\n4. P1 : 7\n5. P4 : 6\n6. P7 : 5\n7. P10 : 4\n8. P2 : 3\n9. P5 : 2\n10. P8 : 1\n", ranking.GetRankingByText ());
		Assert.Equal (11, ranking.PlayerCount);
	}

	[Fact]
	public void AnUnreadableStoreLeavesTheKeptScoresAndCount ()
	{
		Assert.Equal ("", ranking.GetRankingByText ());
		ranking.SaveRanking ("ANI", 5, null);
		ranking.FetchRanking (null);
		ranking.FetchPlayerCount (null);
		// The store is corrupted only after a good fetch, so there is kept data left to check.
		File.WriteAllText (Path.Combine (store, "QuickRanking.json"), "not json");
		bool called = false;
		ranking.FetchRanking (() => called = true);
		ranking.FetchPlayerCount (null);
		Assert.True (called);
		Assert.Equal ("1. ANI : 5\n", ranking.GetRankingByText ());
		Assert.Equal (1, ranking.PlayerCount);
	}
}
