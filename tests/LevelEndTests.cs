/*
 * Checks the level-end scripts. EnterWith builds a car carrying one of eleven finish scripts in a
 * chosen scene, and triggers, clocks or positions then end the level. The tests check the panel
 * drawn, the frozen rigidbody, the stored keys and the scene a button loads. Most tests loop over
 * levelEnds and pass the script name as the failure message.
 */
using UnityEngine;
using Xunit;
using static Host;

public class LevelEndTests
{
	[Fact]
	public void FinishTriggerShowsTheClearPanelAndItsButtonsLoad()
	{
		// An Untagged trigger changes nothing; only a Finish tag shows levelclear, freezes the car
		// and stores show and s2.
		var end = (finishScript)EnterWith("finishScript", "a1", Vector3.zero);
		Engine.Step();
		end.gameObject.SendMessage("OnTriggerEnter", Box("Wall", "Untagged", Vector3.zero));
		Engine.Step();
		Assert.False(end.complete || Drawn("levelclear"));

		end.gameObject.SendMessage("OnTriggerEnter", Box("Goal", "Finish", Vector3.zero));
		Engine.Step();
		Assert.True(Drawn("DrawTexture (384,108,512,504) \"\" levelclear"));
		Assert.Equal(RigidbodyConstraints.FreezeAll, end.rigidbody.constraints);
		Assert.Equal(1, PlayerPrefs.GetInt("show"));
		Assert.Equal(1, PlayerPrefs.GetInt("s2"));

		// (640,320) on the clear panel loads levely and stores GameOver as 1; (640,470) below it
		// loads main.
		Click(640, 320);
		Assert.Equal("LoadLevel levely", Engine.log[Engine.log.Count - 1]);
		Assert.Equal(1, PlayerPrefs.GetInt("GameOver"));

		end = (finishScript)EnterWith("finishScript", "a1", Vector3.zero);
		Enters(end, "Finish");
		Click(640, 470);
		Assert.Equal("LoadLevel main", Engine.log[Engine.log.Count - 1]);
	}

	static readonly string[] levelEnds = { "finishScript", "finishScript1", "finishScript2", "finishScript3", "finishScript4", "finishScript5",
		"finishScript6", "finishScript7", "finishScript8", "finishScript9", "finishScript10" };

	/// <summary>A car with the named level-end script, entered in a scene of that name.</summary>
	static MonoBehaviour EnterWith(string script, string scene, Vector3 position)
	{
		MonoBehaviour end = null;
		Reset("main", "levely", "a1", "a2", "levelMenu", "mainMenu", "new1", "new2", "new3", "new4", "new5", "new6", "new7", "new8", "new9", "new10");
		Enter(scene, () =>
		{
			GameObject car = Make("Car");
			car.transform.position = position;
			car.AddComponent<Rigidbody>();
			end = Set(Add(car, script), "guiSkin", Skin(), "levelclear", Tex("levelclear"), "TimeOut", Tex("TimeOut"), "LevelFail", Tex("LevelFail"));
		});
		return end;
	}

	[Fact]
	public void EveryLevelEndScriptClearsItsOwnLevel()
	{
		for (int i = 0; i < levelEnds.Length; i++)
		{
			MonoBehaviour end = EnterWith(levelEnds[i], "a1", Vector3.zero);
			Engine.Step();
			end.gameObject.SendMessage("OnTriggerEnter", Box("Goal", "Finish", Vector3.zero));
			Engine.Step();
			Assert.True(Drawn("levelclear"), levelEnds[i]);
			Assert.Equal(RigidbodyConstraints.FreezeAll, end.rigidbody.constraints);
			Assert.Equal(1, PlayerPrefs.GetInt("show"));
			// Script i of the table marks s(i+2) and no other s key: finishScript sets s2 and
			// finishScript10 sets s12.
			for (int k = 2; k <= 12; k++) Assert.Equal(k == i + 2 ? 1 : 0, PlayerPrefs.GetInt("s" + k));
			Click(640, 320);
			Assert.Equal("LoadLevel levely", Engine.log[Engine.log.Count - 1]);
		}
	}

	[Fact]
	public void TimeOutOffersARetryButAClearedLevelKeepsItsPanel()
	{
		foreach (string script in levelEnds)
		{
			MonoBehaviour end = EnterWith(script, "a2", Vector3.zero);
			// The time-out falls between 39.9 and 40.1 s: it shows TimeOut, freezes the car, and
			// (640,470) retries a2.
			Engine.Step(39.9f);
			Assert.False(Drawn("TimeOut"), script);
			Engine.Step(0.2f);
			Assert.True(Drawn("TimeOut") && !Drawn("levelclear"), script);
			Assert.Equal(RigidbodyConstraints.FreezeAll, end.rigidbody.constraints);
			Click(640, 470);
			Assert.Equal(new[] { "LoadLevel a2" }, Engine.log);

			end = EnterWith(script, "a2", Vector3.zero);
			end.gameObject.SendMessage("OnTriggerEnter", Box("Goal", "Finish", Vector3.zero));
			// A Finish reached before the limit keeps the clear panel even after 41 s.
			Engine.Step(41);
			Assert.True(Drawn("levelclear") && !Drawn("TimeOut"), script);
		}
	}

	[Fact]
	public void ReachedShowsTheFailPanelWhoseButtonRetriesTheLevel()
	{
		foreach (string script in levelEnds)
		{
			// Reached is a static field of each script type, so it is set with a null target and
			// cleared in finally, keeping its value out of the next script's pass.
			var reached = typeof(finishScript).Assembly.GetType(script).GetField("Reached");
			EnterWith(script, "a1", Vector3.zero);
			reached.SetValue(null, true);
			try
			{
				Engine.Step();
				Assert.True(Drawn("LevelFail"), script);
				Click(640, 320);
				Assert.Equal(new[] { "LoadLevel a1" }, Engine.log);
				Assert.Equal(1, PlayerPrefs.GetInt("GameOver"));
			}
			finally { reached.SetValue(null, false); }
		}
	}

	[Fact]
	public void PassingASceneMarkUnlocksTheNextSceneAndSaves()
	{
		// Each row pairs a point just past a scene's mark with one just short of it. Mostly the
		// larger coordinate passes, but in new3 x must fall below -220, and new8 needs y above 228
		// and z above 440 together, hence two rows each short in one coordinate.
		var marks = new (string scene, Vector3 past, Vector3 shortOf, string key)[] {
			("new1", new Vector3(0, 0, -408.9f), new Vector3(0, 0, -409), "new2"),
			("new2", new Vector3(0, 0, -242), new Vector3(0, 0, -242.1f), "new3"),
			("new3", new Vector3(-220.1f, 0, 0), new Vector3(-220, 0, 0), "new4"),
			("new4", new Vector3(0, 0, 19.1f), new Vector3(0, 0, 19), "new5"),
			("new5", new Vector3(0, 0, -819.9f), new Vector3(0, 0, -820), "new6"),
			("new6", new Vector3(0, 0, 200.1f), new Vector3(0, 0, 200), "new7"),
			("new7", new Vector3(0, 0, 1040.1f), new Vector3(0, 0, 1040), "new8"),
			("new8", new Vector3(0, 228.1f, 440.1f), new Vector3(0, 228, 440.1f), "new9"),
			("new8", new Vector3(0, 228.1f, 440.1f), new Vector3(0, 228.1f, 440), "new9"),
			("new9", new Vector3(0, 0, 2655.3f), new Vector3(0, 0, 2655.29f), "new10"),
			("new10", new Vector3(0, 0, 4998.1f), new Vector3(0, 0, 4998), null) };
		foreach (string script in levelEnds)
			foreach (var mark in marks)
			{
				EnterWith(script, mark.scene, mark.shortOf);
				Engine.Step();
				Assert.True(Engine.log.Count == 0 && PlayerPrefs.GetInt(mark.key ?? "new11") == 0, script + " " + mark.scene);

				// The file is deleted first, so finding the key in it shows this pass called Save.
				System.IO.File.Delete("PlayerPrefs.txt");
				EnterWith(script, mark.scene, mark.past);
				Engine.Step();
				// Past a mark the next scene's key is stored and levelMenu loads; past new10's
				// mark mainMenu loads and no key is checked.
				Assert.Equal(new[] { mark.key == null ? "LoadLevel mainMenu" : "LoadLevel levelMenu" }, Engine.log);
				if (mark.key == null) continue;
				Assert.Equal(1, PlayerPrefs.GetInt(mark.key));
				Assert.Contains(mark.key, System.IO.File.ReadAllText("PlayerPrefs.txt"));
			}
	}

	/// <summary>Records in its Update, after every Start, whether the object is shown.</summary>
	public class Probe : MonoBehaviour
	{
		public GameObject item;
		public bool seen;
		void Update() { seen = item.active; }
	}

	static Probe Panel(bool check)
	{
		Reset("main", "levely", "a1", "a2");
		Enter("a1", () => { });
		GameObject item = Make("Item");
		item.SetActive(false);
		GameObject panel = Make("Panel");
		if (check) Set(panel.AddComponent<check_script>(), "item1", item, "levelclear", Tex("levelclear"), "guiSkin", Skin());
		else Set(panel.AddComponent<at_script>(), "item1", item, "levelclear", Tex("levelclear"), "guiSkin", Skin());
		return Set(panel.AddComponent<Probe>(), "item", item);
	}

	[Fact]
	public void ClearPanelsShowTheirItemUntilTheFirstGuiPassAndCheckScriptsButtonsLoad()
	{
		foreach (bool check in new[] { true, false })
		{
			// The item is shown when the Probe's Update runs but hidden again once the frame ends,
			// while levelclear is drawn.
			Probe probe = Panel(check);
			Engine.Step();
			Assert.True(probe.seen);
			Assert.False(probe.item.active);
			Assert.True(Drawn("levelclear"));
		}
		// Only check_script's panel is clicked: from a1, (640,320) loads a2 and (640,470) loads
		// main.
		Panel(true);
		Click(640, 320);
		Assert.Equal(new[] { "LoadLevel a2" }, Engine.log);
		Panel(true);
		Click(640, 470);
		Assert.Equal(new[] { "LoadLevel main" }, Engine.log);
	}

	[Fact]
	public void GameOverReloadsOnlyOnEngel()
	{
		Reset("main", "levely", "a1", "a2");
		Enter("a2", () => { });
		GameObject car = Make("Car");
		car.AddComponent<gameOver>();
		Engine.Step();
		// A rock is ignored; an engel hit reloads the current scene, a2, at once, with no frame in
		// between.
		car.SendMessage("OnCollisionEnter", new Collision(Make("rock")));
		Engine.Step();
		Assert.Empty(Engine.log);
		car.SendMessage("OnCollisionEnter", new Collision(Make("engel")));
		Assert.Equal(new[] { "LoadLevel a2" }, Engine.log);
	}

	[Fact]
	public void TimerPassesWithinItsTimeAndFailsAfter()
	{
		Reset();
		Timer timer = Make("Gate").AddComponent<Timer>();
		// After 200 frames (4 s) an untagged entry logs nothing; the first Player entry logs Pass
		// and a second one 51 frames (1.02 s) later logs Fail.
		Steps(200);
		timer.gameObject.SendMessage("OnTriggerEnter", Box("Ghost", "Untagged", Vector3.zero));
		Assert.Empty(Engine.log);
		timer.gameObject.SendMessage("OnTriggerEnter", Box("Car", "Player", Vector3.zero));
		Steps(51);
		timer.gameObject.SendMessage("OnTriggerEnter", Box("Car", "Player", Vector3.zero));
		Assert.Equal(new[] { "Log Pass", "Log Fail" }, Engine.log);
	}
}
