using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one process-wide world, so the tests take turns.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// One test a job, played as example/ plays it: a start scene, then typed commands.
public class GameTests
{
	/// <summary>
	/// Holds all console output since the constructor, so Play returns everything printed so far,
	/// not just the lines of its own commands.
	/// </summary>
	private StringWriter output = new StringWriter ();

	public GameTests ()
	{
		// An empty folder per test, so scores saved by other tests never show up in rankings or
		// counts.
		Environment.SetEnvironmentVariable ("NCMB_STORE", Directory.CreateTempSubdirectory ().FullName);
		Console.SetOut (output);
		FadeChange.isFadeIn = FadeChange.isFadeOut = false;
	}

	private string Play (string start, params string[] lines)
	{
		if (start != "") Program.Start (start.Split (' '));
		foreach (string line in lines) Program.Run (line);
		return output.ToString ();
	}

	private static string Chars (string name) { return Program.Glyphs (GameObject.Find (name).GetComponent<CharParent> ()); }

	private static string Scene () { return SceneManager.GetActiveScene ().name; }

	/// <summary>
	/// The stub store writes at once, so the record exists before the scene loads. Seed is not
	/// kept, so the next scene load removes it. AddComponent calls no Awake, so this QuickRanking
	/// never becomes QuickRanking.Instance.
	/// </summary>
	private static void Save (string name, int score) { new GameObject ("Seed").AddComponent<QuickRanking> ().SaveRanking (name, score, null); }

	[Fact]
	public void LogoFetchesTheRankingFadesAndReachesTheTitle ()
	{
		Save ("ANI", 7);
		Play ("logo", "wait 40");
		Assert.Equal ("1. ANI : 7\n", GameObject.Find ("QuickRanking").GetComponent<QuickRanking> ().GetRankingByText ());
		// Alpha is the fade counter times 0.025. Here 0 means the fade-in has run out within 40
		// frames, and 1 below means a fade-out has brought the counter back to 40.
		Assert.Equal (0f, GameObject.Find ("Fade").GetComponent<SpriteRenderer> ().color.a);
		Play ("", "wait 199");
		Assert.Equal (1f, GameObject.Find ("Fade").GetComponent<SpriteRenderer> ().color.a, 3);
		Assert.Equal ("logo", Scene ());
		Play ("", "wait 1");
		Assert.Equal ("title", Scene ());
	}

	[Theory]
	[InlineData ("Button_NewGame", "game")]
	[InlineData ("Button_Ranking", "ranking")]
	[InlineData ("Button_Manual", "manual")]
	[InlineData ("Button_STest", "stest")]
	public void TitleButtonBlinksAndOpensItsScene (string button, string scene)
	{
		Play ("title", "tap " + button, "wait 1");
		Assert.EndsWith ("-" + DateTime.Now.Year, GameObject.Find ("Copyright").GetComponent<Text> ().text);
		Assert.Equal (0.5f, GameObject.Find (button).GetComponent<SpriteRenderer> ().color.r);
		// Counting the tap's own frame, the scene is still title after 105 frames and changes on
		// the 106th; the sound check searches all output so far.
		Assert.Contains ("sound se_1 volume 0.75", Play ("", "wait 103"));
		Assert.Equal ("title", Scene ());
		Play ("", "wait 1");
		Assert.Equal (scene, Scene ());
	}

	[Fact]
	public void PrivacyLinkOpensThePrivacyPage ()
	{
		Assert.Contains ("open https://sample-studio.example/unity/privacy", Play ("title", "tap PrivacyLink"));
		Assert.Equal ("title", Scene ());
	}

	[Fact]
	public void PlayCountsDownMovesShipsScoresHitsAndLosesLife ()
	{
		Play ("game");
		Assert.Equal ("LEVEL 01", Chars ("CharParent_CountD"));
		Play ("", "wait 121");
		Assert.Equal ("", Chars ("CharParent_CountD"));
		// The enemy above ship 0 fires; its beam falls onto the ship.
		GameObject.Find ("EnemyParent").transform.GetChild (3).GetComponent<Game_EnemyCtrl> ().BShot ();
		Play ("", "hold Arrow_XR 1 10", "wait 40");
		Assert.Equal (1.15f, GameObject.Find ("My_1").transform.position.x, 3);
		// Fifty frames after the enemy's shot, ship 0's life bar is 8 narrower than ship 1's.
		Assert.Equal (32f, GameObject.Find ("Life_0").GetComponent<SpriteRenderer> ().size.x);
		Assert.Equal (40f, GameObject.Find ("Life_1").GetComponent<SpriteRenderer> ().size.x);
		Play ("", "hold Arrow_XL -1 10", "wait 300");
		Assert.Equal (-1.15f, GameObject.Find ("My_0").transform.position.x, 3);
		Assert.NotEqual ("000000", Chars ("CharParent_Score"));
		Assert.Equal (Game_FinishJudge.score.ToString ("D6"), Chars ("CharParent_Score"));
	}

	[Fact]
	public void TouchPadMovesShipsAndIsHiddenWithoutTouch ()
	{
		Play ("game", "wait 121");
		Assert.False (GameObject.Find ("Button_Pause").GetComponent<SpriteRenderer> ().enabled);
		// Starting again with --touch reloads the game scene with touch on, and one touch frame on
		// Pause is enough to pause.
		Play ("game --touch", "wait 121", "touch Button_ArrowRightL 10", "touch Button_ArrowLeftR 10", "touch Button_Pause 1", "wait 1");
		Assert.True (GameObject.Find ("Button_Pause").GetComponent<SpriteRenderer> ().enabled);
		Assert.Equal (-0.85f, GameObject.Find ("My_0").transform.position.x, 3);
		Assert.Equal (0.85f, GameObject.Find ("My_1").transform.position.x, 3);
		Assert.True (Game_FinishJudge.pausef);
	}

	[Fact]
	public void PauseFreezesEnemiesShipsAndBeamsThenFreesThem ()
	{
		Play ("game", "wait 130", "hold Pause 1 1", "wait 1");
		Assert.True (Game_FinishJudge.pausef);
		Transform beam = UnityEngine.Object.FindObjectsOfType<Game_MyBeamCtrl> () [0].transform;
		float beamy = beam.position.y;
		float enemyx = Game_EnemyBorn.epx;
		Play ("", "hold Arrow_XL -1 10");
		// While paused, the beam and the formation stay put for ten frames. A second one-frame
		// Pause press unpauses, and the same ten frames then move all three.
		Assert.Equal (beamy, beam.position.y);
		Assert.Equal (enemyx, Game_EnemyBorn.epx);
		Assert.Equal (-1f, GameObject.Find ("My_0").transform.position.x, 3);
		Play ("", "hold Pause 1 1", "hold Arrow_XL -1 10");
		Assert.False (Game_FinishJudge.pausef);
		Assert.True (beam.position.y > beamy);
		Assert.True (Game_EnemyBorn.epx > enemyx);
		Assert.True (GameObject.Find ("My_0").transform.position.x < -1f);
	}

	[Fact]
	public void ClearedWaveFadesToTheNextFasterLevel ()
	{
		Play ("game", "wait 121");
		float speed = Game_EnemyBorn.epvx;
		// As if every enemy and the UFO had been shot down.
		GameObject.Find ("EnemyParent").GetComponent<Game_EnemyBorn> ().DestroyEnemys ();
		Game_EnemyBorn.enemyc = 0;
		Play ("", "wait 2");
		// A random shot in the frame after the last enemy is gone fires nothing.
		GameObject.Find ("EnemyParent").GetComponent<Game_EnemyBorn> ().BeamShot ();
		Assert.Equal ("CLEAR!!", Chars ("CharParent_CountD"));
		// Counted from the frame CLEAR!! was seen: the fade-out is under way 239 frames later, the
		// text empties 39 frames after that, and LEVEL 02 shows with the fade-in on the next
		// frame.
		Play ("", "wait 239");
		Assert.True (FadeChange.isFadeOut);
		Play ("", "wait 39");
		Assert.Equal ("", Chars ("CharParent_CountD"));
		Play ("", "wait 1");
		Assert.Equal ("LEVEL 02", Chars ("CharParent_CountD"));
		Assert.True (FadeChange.isFadeIn);
		Assert.Equal (289, GameObject.Find ("EnemyParent").transform.childCount);
		Assert.True (Game_EnemyBorn.epvx > speed);
	}

	[Fact]
	public void GameOverGoesToTheSubmitScene ()
	{
		Play ("game");
		// Runs one frame at a time, up to 6000, until gamef reaches 3, so the counts below start
		// from that very frame.
		for (int i = 0; i < 6000 && Game_FinishJudge.gamef != 3; i++) Program.Run ("wait 1");
		Assert.Equal ("GAME OVER", Chars ("CharParent_CountD"));
		Play ("", "wait 489");
		Assert.Equal ("game", Scene ());
		Play ("", "wait 1");
		Assert.Equal ("submit", Scene ());
	}

	[Fact]
	public void SubmitSendsTheNameOnceAndOkReturnsToTheTitle ()
	{
		Game_FinishJudge.score = 42;
		// The score is set before the scene loads so that YourScore shows it. NSend is clicked
		// twice, yet the fetched ranking holds one record.
		Play ("submit", "type NameSpace ANI OTO", "click Submit_NameSend NSend", "click Submit_NameSend NSend", "wait 1");
		Assert.Equal ("あなたのスコア : 000042", GameObject.Find ("YourScore").GetComponent<Text> ().text);
		QuickRanking ranking = GameObject.Find ("QuickRanking").GetComponent<QuickRanking> ();
		// The stub query calls back at once, so the list is filled by the time FetchRanking
		// returns.
		ranking.FetchRanking (null);
		Assert.Equal ("1. ANI OTO : 42\n", ranking.GetRankingByText ());
		Play ("", "tap Button_OK", "wait 104");
		Assert.Equal ("submit", Scene ());
		Play ("", "wait 1");
		Assert.Equal ("title", Scene ());
	}

	[Fact]
	public void RankingListsSavedScoresHighestFirstAndATapReturns ()
	{
		Save ("OTO", 5);
		Save ("ANI", 9);
		Play ("ranking", "tap backg", "wait 31");
		Assert.Equal ("SCORE RANKING", Chars ("CharParent_SimpleMNC"));
		Assert.Equal ("1. ANI : 9\n2. OTO : 5\n", GameObject.Find ("Game_Ranking").GetComponent<Text> ().text);
		Play ("", "tap backg", "wait 46");
		Assert.Equal ("title", Scene ());
	}

	[Fact]
	public void ManualReturnsToTheTitleOnATap ()
	{
		Play ("manual");
		Assert.Equal ("SIMPLE MANUAL", Chars ("CharParent_SimpleMNC"));
		Play ("", "tap backg", "wait 45");
		Assert.Equal ("manual", Scene ());
		Play ("", "wait 1");
		Assert.Equal ("title", Scene ());
	}

	[Fact]
	public void SoundTestStepsWrapsAndPlaysTracks ()
	{
		// Program.Art makes two BGM clips and seven SE clips, so stepping back from the start
		// wraps to the last of each: bgm_1 and se_6 are heard.
		string played = Play ("stest", "tap Button_BPrev", "tap Button_BPlay", "tap Button_SPrev", "tap Button_SPlay");
		Assert.Equal ("02", Chars ("CharParent_BGMTrack"));
		Assert.Equal ("06", Chars ("CharParent_SETrack"));
		Assert.Contains ("sound bgm_1 volume 0.5", played);
		Assert.Contains ("sound se_6 volume 0.75", played);
		// Stepping forward from the last track wraps to the first, and the second BPlay leaves
		// bgmCheck false.
		Play ("", "tap Button_BNext", "tap Button_SNext", "tap Button_SNext", "tap Button_BPlay");
		Assert.Equal ("00", Chars ("CharParent_BGMTrack"));
		Assert.Equal ("01", Chars ("CharParent_SETrack"));
		Assert.False (GameObject.Find ("SoundManager").GetComponent<SoundManager> ().bgmCheck ());
		Play ("", "tap Button_OK", "wait 105");
		Assert.Equal ("title", Scene ());
	}

	[Fact]
	public void ScoreBoardShowsTheRankingAndPlayerCountAndGoesBack ()
	{
		Save ("ANI", 3);
		Save ("OTO", 4);
		Play ("scoreboard");
		// Instance is the scene's own QuickRanking, set in its Awake; the count of 2 is the two
		// saved records.
		Assert.Equal (QuickRanking.Instance.GetRankingByText (), GameObject.Find ("ScoreBoardText").GetComponent<Text> ().text);
		Assert.Equal ("Total Player Count: 2", GameObject.Find ("PlayerCounter").GetComponent<Text> ().text);
		// BackToMainGame leads to SampleGame, whose builder is empty, so only the scene name
		// changes.
		Play ("", "click SampleScoreBoard BackToMainGame", "wait 1");
		Assert.Equal ("SampleGame", Scene ());
	}
}
