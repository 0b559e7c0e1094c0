// The start of the game: it does the engine's part, on the Unity stand-in. It builds each scene in
// code, registers the prefabs and the blank placeholder art, and turns typed lines into input.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	// The placeholder font's glyph order is CharParent's own list.
	static string glyphs = (string)typeof (CharParent).GetField ("_decode", BindingFlags.NonPublic | BindingFlags.Static).GetValue (null);
	/// <summary>
	/// Each scene builder sets this before its build step, so the per-scene lambdas below can add
	/// their controller scripts to the background.
	/// </summary>
	static GameObject backg;

	/// <summary>
	/// Each typed line is one command, and end of input ends the loop. A command that throws, such
	/// as tap on a name with no live object, prints its message and reading goes on.
	/// </summary>
	public static void Main (string[] args)
	{
		Start (args);
		string line;
		while ((line = Console.ReadLine ()) != null) {
			try {
				Run (line);
			} catch (Exception e) {
				Console.WriteLine ("cannot run '" + line + "': " + e.Message);
			}
		}
	}

	// dotnet run --project example [scene] [--touch]
	public static void Start (params string[] args)
	{
		Input.touchSupported = args.Contains ("--touch");
		// Builders and prefabs are registered only on the first Start in the process; later calls,
		// as the tests make, reuse them.
		if (Engine.scenes.Count == 0) Register ();
		// The first argument not starting with -- names the scene, so "game --touch" loads game
		// and no such argument loads logo. A name with no builder makes the scenes lookup throw.
		Engine.LoadScene (args.FirstOrDefault (a => !a.StartsWith ("--")) ?? "logo");
	}

	public static void Run (string line)
	{
		// Splits into at most three parts, so the last keeps its spaces: "type NameSpace ANI OTO"
		// gives the text "ANI OTO". The object is null when the name matches no live object, and
		// commands that use it then throw.
		string[] w = line.Trim ().Split (' ', 3);
		GameObject o = w.Length > 1 ? GameObject.Find (w [1]) : null;
		switch (w [0]) {
		case "wait":
			Frames (int.Parse (w [1]));
			break;
		case "tap":
			Input.mousePosition = Camera.main.WorldToScreenPoint (o.transform.position);
			Input.mouseButtonDown = true;
			Frames (1);
			Input.mouseButtonDown = false;
			break;
		case "hold":
			// Split again in full, since the value and the frame count are separate words. "hold
			// Arrow_XR 1 10" holds axis Arrow_XR at 1 for ten frames, and removing it afterwards
			// makes GetAxisRaw read 0.
			string[] h = line.Trim ().Split (' ');
			Input.axes [h [1]] = float.Parse (h [2]);
			Frames (int.Parse (h [3]));
			Input.axes.Remove (h [1]);
			break;
		case "touch":
			Input.touches = new[] { new Touch { position = Camera.main.WorldToScreenPoint (o.transform.position) } };
			Frames (int.Parse (w [2]));
			Input.touches = new Touch [0];
			break;
		case "type":
			o.GetComponent<InputField> ().text = w.Length > 2 ? w [2] : "";
			break;
		case "click":
			MonoBehaviour b = o.GetComponent<MonoBehaviour> ();
			// GetMethod with no binding flags finds only public methods. The method runs on the
			// object's first MonoBehaviour, with no arguments.
			b.GetType ().GetMethod (w [2]).Invoke (b, null);
			break;
		case "show":
			Engine.Log ("in scene " + SceneManager.GetActiveScene ().name);
			foreach (CharParent cp in UnityEngine.Object.FindObjectsOfType<CharParent> ()) Engine.Log (cp.gameObject.name + ": " + Glyphs (cp));
			foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text> ()) Engine.Log (t.gameObject.name + ": " + t.text);
			foreach (InputField f in UnityEngine.Object.FindObjectsOfType<InputField> ()) Engine.Log (f.gameObject.name + ": " + f.text);
			// Only the two life bars are logged; their width is the SpriteRenderer size.
			for (int i = 0; i <= 1; i++) {
				if (GameObject.Find ("Life_" + i) != null) Engine.Log ("Life_" + i + " width " + GameObject.Find ("Life_" + i).GetComponent<SpriteRenderer> ().size.x);
			}
			break;
		default:
			Console.WriteLine ("commands: wait N, tap NAME, hold NAME VALUE N, touch NAME N, type NAME TEXT, click NAME METHOD, show");
			break;
		}
	}

	static void Frames (int n)
	{
		for (int i = 0; i < n; i++) Engine.Frame ();
	}

	// A CharParent's text, read back from its chips' sprite names.
	public static string Glyphs (CharParent cp)
	{
		// Register names each glyph sprite font_K, so Substring(5) yields K and glyphs[K] gives
		// the letter: font_12 gives glyphs[12]. A child with no sprite reads as '?', and one
		// without a SpriteRenderer throws.
		return string.Concat (cp.transform.Cast<Transform> ().Select (c => c.GetComponent<SpriteRenderer> ().sprite)
			.Select (s => s == null ? '?' : glyphs [int.Parse (s.name.Substring (5))]));
	}

	static T[] Art<T> (string name, int count) where T : UnityEngine.Object, new()
	{
		return Enumerable.Range (0, count).Select (i => new T { name = name + "_" + i }).ToArray ();
	}

	// A blank sprite at scale 0.01, as the art is drawn a pixel a unit; a tagged one gets a collider.
	static GameObject Obj (string name, float x, float y, float w = 0f, float h = 0f, string tag = null)
	{
		GameObject o = new GameObject (name);
		o.transform.position = new Vector3 (x, y, 0f);
		// At this scale a size in pixels becomes a hundredth of it in world units, so a 160 x 32
		// button's collider spans 1.6 x 0.32.
		o.transform.localScale = new Vector3 (0.01f, 0.01f, 0.01f);
		o.AddComponent<SpriteRenderer> ().size = new Vector2 (w, h);
		// Any non-null tag gives a collider, so passing "Untagged", as PrivacyLink and the ships
		// do, makes a tappable object with the default tag.
		if (tag != null) {
			o.tag = tag;
			o.AddComponent<BoxCollider2D> ().size = new Vector2 (w, h);
		}
		return o;
	}

	static CharParent Chars (string name, float x, float y)
	{
		GameObject o = new GameObject (name);
		o.transform.position = new Vector3 (x, y, 0f);
		return o.AddComponent<CharParent> ();
	}

	static T Add<T> (string name) where T : Component, new()
	{
		return new GameObject (name).AddComponent<T> ();
	}

	// Every scene has its scrolling background, a Fade and, unless one was kept, a SoundManager.
	static void Scene (string name, Action build)
	{
		// The builder runs on every load of the scene, after LoadScene has removed the objects
		// that were not kept.
		Engine.scenes [name] = () => {
			backg = Obj ("backg", 0f, 0f, 704f, 424f);
			Obj ("Fade", 0f, 0f, 640f, 360f).AddComponent<FadeChange> ().GetComponent<SpriteRenderer> ().sortingOrder = 1000;
			// Unkept objects are gone by now, so a SoundManager found here was kept from an
			// earlier scene, and no second one is made.
			if (GameObject.Find ("SoundManager") == null) {
				SoundManager sm = Add<SoundManager> ("SoundManager");
				sm.bgmSource = sm.gameObject.AddComponent<AudioSource> ();
				sm.seSource = sm.gameObject.AddComponent<AudioSource> ();
				sm.bgmtrack = Art<AudioClip> ("bgm", 2);
				sm.setrack = Art<AudioClip> ("se", 7);
			}
			build ();
		};
	}

	static void Register ()
	{
		// One sprite per glyph, numbered by its position in glyphs, which is the order Glyphs
		// reads back.
		for (int i = 0; i < glyphs.Length; i++) Resources.Add ("Images/font_" + i, new Sprite { name = "font_" + i });
		// Prefabs are built like scene objects. Resources.Add then takes them out of the live
		// list, so they serve only as templates.
		GameObject chip = Obj ("CharChip", 0f, 0f);
		chip.AddComponent<CharChip> ();
		Resources.Add ("Prefabs/CharChip", chip);
		GameObject enemy = Obj ("Enemy", 0f, 0f, 14f, 14f, "Enemy");
		enemy.AddComponent<Game_EnemyCtrl> ().Chr = Art<Sprite> ("enemy", 7);
		Resources.Add ("Prefabs/Enemy", enemy);
		GameObject enBeam = Obj ("EnBeam", 0f, 0f, 2f, 8f, "EnBeam");
		enBeam.AddComponent<Game_EnBeamCtrl> ();
		Resources.Add ("Prefabs/EnBeam", enBeam);
		GameObject myBeam = Obj ("MyBeam", 0f, 0f, 2f, 8f, "MyBeam");
		myBeam.AddComponent<Game_MyBeamCtrl> ();
		Resources.Add ("Prefabs/MyBeam", myBeam);

		Scene ("logo", () => {
			backg.AddComponent<RogoTimer> ();
			Add<QuickRanking> ("QuickRanking");
		});
		Scene ("title", () => {
			backg.AddComponent<Title_ButtonCtrl> ();
			string[] buttons = { "Button_NewGame", "Button_Ranking", "Button_Manual", "Button_STest" };
			for (int i = 0; i < 4; i++) Obj (buttons [i], 0f, 0.3f - i * 0.4f, 160f, 32f, buttons [i]);
			Obj ("PrivacyLink", 2.4f, -1.5f, 128f, 24f, "Untagged").AddComponent<Title_PrivacyLink> ();
			Add<Text> ("Copyright");
		});
		Scene ("game", () => {
			backg.AddComponent<Game_FinishJudge> ();
			Game_GetButton gb = Add<Game_GetButton> ("Game_GetButton");
			// Mask i is 1 << (8 + i), matching the layer given to pad button i below, so in
			// Physics2D.OverlapPoint each mask selects one button.
			gb.ckLM = new LayerMask[] { 1 << 8, 1 << 9, 1 << 10, 1 << 11, 1 << 12 };
			string[] pad = { "Button_ArrowLeftL", "Button_ArrowRightL", "Button_ArrowLeftR", "Button_ArrowRightR", "Button_Pause" };
			float[] padx = { -2.8f, -2.2f, 2.2f, 2.8f, 0f };
			for (int i = 0; i < 5; i++) {
				GameObject button = Obj (pad [i], padx [i], -1.4f, 48f, 48f, pad [i]);
				button.layer = 8 + i;
				button.AddComponent<GPadErase> ();
			}
			Add<Game_EnemyBorn> ("EnemyParent");
			for (int i = 0; i <= 1; i++) {
				Game_MyCtrl my = Obj ("My_" + i, 0f, -0.64f, 14f, 14f, "Untagged").AddComponent<Game_MyCtrl> ();
				my.mychr = i;
				my.Chr = Art<Sprite> ("my" + i, 3);
				Obj ("Life_" + i, i * 3.2f - 2.8f, -1.7f);
				Chars ("CharParent_Life_" + i + "NC", i * 3.2f - 3.1f, -1.55f);
			}
			Chars ("CharParent_Score", -0.24f, 1.7f);
			Chars ("CharParent_CountD", -0.56f, 0f);
		});
		Scene ("submit", () => {
			backg.AddComponent<Submit_ButtonCtrl> ();
			Chars ("CharParent_SScoreNC", -0.48f, 1.4f);
			Add<InputField> ("NameSpace");
			Add<Text> ("YourScore");
			Add<QuickRanking> ("QuickRanking");
			Add<Submit_NameSend> ("Submit_NameSend");
			Obj ("Button_OK", 0f, -1.2f, 96f, 32f, "Button_OK");
		});
		// Ranking and manual share one builder. Each lambda captures its own scene value, since a
		// foreach variable is new in each pass.
		foreach (string scene in new[] { "ranking", "manual" }) {
			Scene (scene, () => {
				backg.AddComponent<Ranking_ButtonCtrl> ();
				Chars ("CharParent_SimpleMNC", -0.52f, 1.4f);
				if (scene == "ranking") {
					Add<Text> ("Game_Ranking");
					Add<QuickRanking> ("QuickRanking");
				}
			});
		}
		Scene ("stest", () => {
			backg.AddComponent<STest_ButtonCtrl> ();
			string[] texts = { "CharParent_STestNC", "CharParent_BGMNC", "CharParent_SENC", "CharParent_BGMTrack", "CharParent_SETrack" };
			// The first three labels sit at x -0.6 with y 1.4, 0.8 and 0.2. The track numbers sit
			// at x 0 with y 0.8 and 0.2, level with the BGM and SE labels.
			for (int i = 0; i < 5; i++) Chars (texts [i], i < 3 ? -0.6f : 0f, 1.4f - (i < 3 ? i : i - 2) * 0.6f);
			string[] buttons = { "Button_BPrev", "Button_BNext", "Button_BPlay", "Button_SPrev", "Button_SNext", "Button_SPlay" };
			for (int i = 0; i < 6; i++) Obj (buttons [i], (i % 3) * 0.8f - 0.8f, i < 3 ? -0.2f : -0.7f, 64f, 32f, buttons [i]);
			Obj ("Button_OK", 0f, -1.2f, 96f, 32f, "Button_OK");
		});
		Scene ("scoreboard", () => {
			Add<QuickRanking> ("QuickRanking");
			SampleScoreBoard sb = Add<SampleScoreBoard> ("SampleScoreBoard");
			sb.scoreBoardText = Add<Text> ("ScoreBoardText");
			sb.playerCounter = Add<Text> ("PlayerCounter");
		});
		// The sample's own game scene is not part of this project.
		Engine.scenes ["SampleGame"] = () => { };
	}
}
