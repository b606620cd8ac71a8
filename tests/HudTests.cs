/*
 * Drives the in-level HUD scripts through the stub engine. Each test builds a car scene with Host,
 * runs frames, clicks screen points or presses keys, then checks PlayerPrefs, Time.timeScale,
 * rigidbody constraints, the log and the last GUI pass. Host.Click and Host.Press already run two
 * 0.02 s frames, so most asserts follow them with no extra step. The huds table repeats three
 * tests on carcontrolUI (built by Rescue) and carcontrolUI1 (built by TimeMode).
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Host;

public class HudTests
{
	/// <summary>How many objects of the scene, shown or hidden, have this name.</summary>
	internal static int Count(string name) { return Engine.objects.Count(o => o.name == name); }

	[Fact]
	public void PauseScriptPausesResumesRestartsAndGoesToMain()
	{
		PauseScript pause = Set(Car<PauseScript>().GetComponent<PauseScript>(), "buttonClick", Clip("click"));
		// Leftovers of a paused or lost game are planted before the first frame, which is expected
		// to set timeScale back to 1 and GameOver to 0.
		Time.timeScale = 0;
		PlayerPrefs.SetInt("GameOver", 1);
		Engine.Step();
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, PlayerPrefs.GetInt("GameOver"));

		// (100,150) is the pause button: style20 is drawn, time stops and Pause is 1, with nothing
		// logged while Sound Status is unset.
		Click(100, 150);
		Assert.True(Drawn("style20"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, PlayerPrefs.GetInt("Pause"));
		Assert.Empty(Engine.log);
		// With Sound Status exactly "True", resuming at (400,360) plays buttonClick; (650,360)
		// restarts a1, and on a fresh car (870,360) loads main.
		PlayerPrefs.SetString("Sound Status", "True");
		Click(400, 360);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(new[] { "PlayOneShot click" }, Engine.log);
		Click(100, 150);
		Click(650, 360);
		Assert.Contains("LoadLevel a1", Engine.log);

		Car<PauseScript>();
		Engine.Step();
		Click(100, 150);
		Click(870, 360);
		Assert.Equal(new[] { "LoadLevel main" }, Engine.log);
	}

	/// <summary>
	/// ppp is added beside PauseScript, with textures named so that Drawn can find each one by
	/// name.
	/// </summary>
	static ppp Health()
	{
		return Set(Car<PauseScript>().AddComponent<ppp>(), "guiSkin", Skin(), "clockBG", Tex("clockBG"), "clockFG", Tex("clockFG"),
			"texBG", Tex("texBG"), "pause", Tex("pause"), "gameOver", Tex("gameOver"));
	}

	[Fact]
	public void PppDrawsHealthAndPausesResumesAndGoesToMenu()
	{
		ppp hud = Health();
		Engine.Step();
		Assert.True(Drawn("DrawTexture (122,46,239,30) \"\" clockBG"));
		// The fill starts 194.3 wide and drops to 97.2, about half, once playerHealth is 500.
		Assert.True(Drawn("DrawTexture (151.2,71.3,194.3,-18) \"\" clockFG"));

		Click(60, 50);
		Assert.Equal(RigidbodyConstraints.FreezeAll, hud.rigidbody.constraints);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(1, PlayerPrefs.GetInt("Pause"));
		Assert.Contains("Log pause clicked", Engine.log);
		Click(300, 360);
		Assert.Equal(RigidbodyConstraints.None, hud.rigidbody.constraints);
		Assert.Equal(1, Time.timeScale);
		Click(60, 50);
		// Pausing at (60,50) also freezes the rigidbody; the menu button at (950,360) logs the
		// activity indicator before LoadLevel main and restores timeScale to 1.
		Click(950, 360);
		Assert.Equal(new[] { "ActivityIndicator", "LoadLevel main" }, Engine.log.Skip(Engine.log.Count - 2));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void PppFillFollowsHealthAndAtZeroOffersRestartAndMenuWithoutPause()
	{
		ppp hud = Health();
		Engine.Step();
		ppp.playerHealth = 500;
		Engine.Step();
		Assert.True(Drawn("DrawTexture (151.2,71.3,97.2,-18) \"\" clockFG"));
		Press(KeyCode.Escape);
		Assert.True(ppp.isPause && Drawn("pause"));
		Assert.True(Time.timeScale == 0 && hud.rigidbody.constraints == RigidbodyConstraints.FreezeAll);
		Press(KeyCode.Escape);
		Assert.False(ppp.isPause);
		Assert.True(Time.timeScale == 1 && hud.rigidbody.constraints == RigidbodyConstraints.None);

		// At zero health Escape no longer pauses and the game-over panel shows; RESTART spans x
		// 332.8 to 548.8 and y 324 to 396, so (400,360) hits it and reloads a1.
		ppp.playerHealth = 0;
		Press(KeyCode.Escape);
		Assert.False(ppp.isPause);
		Assert.True(Drawn("gameOver") && Drawn("Button (332.8,324,216,72) \"RESTART\" "));
		Click(400, 360);
		Assert.Equal("LoadLevel a1", Engine.log[Engine.log.Count - 1]);

		Health();
		Engine.Step();
		ppp.playerHealth = 0;
		Click(800, 360);
		Assert.Equal("LoadLevel main", Engine.log[Engine.log.Count - 1]);
	}

	[Fact]
	public void CarControleScriptReportsSpeedPitchTimePedalsAndSparks()
	{
		Reset();
		GameObject car = Make("Car");
		car.AddComponent<Rigidbody>();
		car.AddComponent<AudioSource>();
		GameObject time = Make("ShowTime");
		time.AddComponent<Text>();
		WheelCollider wheel = Make("Wheel").AddComponent<WheelCollider>();
		wheel.radius = 0.4f;
		wheel.rpm = 500;
		CarControleScript script = Set(car.AddComponent<CarControleScript>(), "dataWheel", wheel, "gearRatio", new[] { 40, 80, 120 },
			"ShowTime", time, "spark", Make("spark"), "collisionSound", Make("collisionSound"), "centerOfMass", new Vector3(0, -0.5f, 0));
		foreach (string pedal in new[] { "RacePedal", "BrakePedal", "leftPedal", "RightPedal", "handBrakeGui" })
			Set(script, pedal, Make(pedal).AddComponent<GUITexture>());
		Steps(2);
		Assert.Equal(72, script.currentSpeed);
		Assert.Equal(1.8f, car.GetComponent<AudioSource>().pitch, 4);
		// The time readout adds up frame times: two 0.02 s frames give 0.04.
		Assert.Equal("Time: 0.04", time.GetComponent<Text>().text);
		Assert.Equal("(217.6,7.2,179.2,179.2)", script.RightPedal.pixelInset.ToString());
		Assert.Equal(new Vector3(0, -0.5f, 0), car.GetComponent<Rigidbody>().centerOfMass);
		wheel.rpm = 1000;
		Steps(2);
		Assert.Equal(2.6f, car.GetComponent<AudioSource>().pitch, 4);
		// Doubling rpm raised the pitch to 2.6; with an empty gear table the next frame leaves it
		// at 2.6.
		script.gearRatio = new int[0];
		Engine.Step();
		Assert.Equal(2.6f, car.GetComponent<AudioSource>().pitch, 4);

		// The first hit is with the car itself, the second with a wall at (1,0,0) and (2,0,0); two
		// sparks and two sounds are expected in all, the sounds parented to the car and the second
		// at (2,0,0).
		car.SendMessage("OnCollisionEnter", new Collision(car, new ContactPoint(Vector3.zero)));
		car.SendMessage("OnCollisionEnter", new Collision(Make("Wall"), new ContactPoint(new Vector3(1, 0, 0)), new ContactPoint(new Vector3(2, 0, 0))));
		Assert.Equal(2, Count("spark(Clone)"));
		Transform[] sounds = (Object.FindObjectsOfType(typeof(Transform)) as Transform[]).Where(t => t.name == "collisionSound(Clone)").ToArray();
		Assert.Equal(2, sounds.Length);
		Assert.All(sounds, s => Assert.Equal(car.transform, s.parent));
		Assert.Equal(new Vector3(2, 0, 0), sounds[1].position);
	}

	internal static carcontrolUI Rescue(string scene = "a1")
	{
		carcontrolUI hud = Set(Car<carcontrolUI>(scene).GetComponent<carcontrolUI>(), "buttonClick", Clip("click"));
		for (int i = 1; i <= 8; i++) Set(hud, "Man_" + i, Make("Man_" + i));
		return hud;
	}

	[Fact]
	public void RescueHudRunsItsClockGatesMenAndMissionPanel()
	{
		carcontrolUI hud = Rescue();
		Engine.Step();
		Assert.Equal(1, PlayerPrefs.GetInt("Strecher"));
		Assert.Equal(0, PlayerPrefs.GetInt("ArrowDirection"));
		// One frame into the 150 s clock it reads 02:29:98: minutes, seconds and hundredths.
		Assert.True(Drawn("Label (998.4,14.4,192,50.4) \"02:29:98\" style0"));

		Enters(hud, "boxcollider1");
		Engine.Step();
		Assert.True(carcontrolUI.Gateopen_bool);
		Assert.Equal(1, PlayerPrefs.GetInt("ArrowDirection"));
		// The men still exist 4.48 s after the gate frame, and Man_1 and Man_8 are gone 0.04 s
		// later, so their removal falls between 4.48 and 4.52 s.
		Steps(224);
		Assert.Equal(8, Count("Man_1") + Count("Man_2") + Count("Man_3") + Count("Man_4") + Count("Man_5") + Count("Man_6") + Count("Man_7") + Count("Man_8"));
		Steps(2);
		Assert.Equal(0, Count("Man_1") + Count("Man_8"));

		hud.gameObject.SendMessage("OnTriggerExit", Box("out", "Untagged", Vector3.zero));
		Engine.Step();
		Enters(hud, "boxcollider2");
		Steps(2);
		Assert.True(carcontrolUI.Gateopen_bool_o);
		Assert.Equal(0, PlayerPrefs.GetInt("ArrowDirection"));
		Assert.Equal(1, PlayerPrefs.GetInt("MissionComplete"));
		Steps(10);
		Assert.True(Drawn("\"02:29:98\" style0"));

		// The LevelComplete trigger shows style25 without style8 and stops time; (400,360) loads
		// a2, and a HUD built afterwards draws style8 again.
		Enters(hud, "LevelComplete");
		Steps(2);
		Assert.True(Drawn("style25") && !Drawn("style8"));
		Assert.Equal(0, Time.timeScale);
		Click(400, 360);
		Assert.Equal("LoadLevel a2", Engine.log[Engine.log.Count - 1]);
		Engine.Step();

		Rescue("a2");
		Engine.Step();
		Assert.True(Drawn("style8"));
	}

	/// <summary>Both HUDs, each with the length of its clock.</summary>
	static readonly (System.Func<MonoBehaviour> make, float clock)[] huds = { (() => Rescue(), 150), (() => TimeMode(), 180) };

	static bool GameOver(MonoBehaviour hud) { return (bool)hud.GetType().GetField("gameover").GetValue(hud); }

	[Fact]
	public void HudClockReadsMinutesSecondsHundredthsAndItsEndIsGameOver()
	{
		foreach (var (make, clock) in huds)
		{
			MonoBehaviour hud = make();
			// What a finished or lost level leaves behind.
			PlayerPrefs.SetInt("MissionComplete", 1);
			hud.GetType().GetField("destroy_bool").SetValue(null, true);
			// Running clock − 125.5 s leaves 125.5 s, shown as 02:05:50; another 125.4 s leaves
			// 0.1 s, not yet game over, and twelve frames (0.24 s) run it out.
			Engine.Step(clock - 125.5f);
			Assert.True(Drawn("\"02:05:50\" style0") && !Drawn("style24"));
			Engine.Step(125.4f);
			Assert.False(GameOver(hud));
			Steps(12);
			Assert.True(GameOver(hud) && Drawn("style24"));
			Assert.Equal(0, Time.timeScale);
			// When time is up, (500,360) retries a1; on a fresh HUD run past its clock, (800,360)
			// loads main.
			Click(500, 360);
			Assert.Equal("LoadLevel a1", Engine.log[Engine.log.Count - 1]);
			make();
			Engine.Step(clock);
			Steps(6);
			Click(800, 360);
			Assert.Equal("LoadLevel main", Engine.log[Engine.log.Count - 1]);
		}
	}

	[Fact]
	public void HudGameOverWhenUpsideDownForFiveSecondsButNotOnItsSide()
	{
		foreach (var (make, clock) in huds)
		{
			MonoBehaviour hud = make();
			// Lying on its side (90° about z) for 6 s is no game over; upside down (180° about x)
			// it is still none at 4.9 s and is game over by 5.2 s.
			hud.transform.rotation = Quaternion.Euler(0, 0, 90);
			Steps(300);
			Assert.False(GameOver(hud));
			hud.transform.rotation = Quaternion.Euler(180, 0, 0);
			Steps(245);
			Assert.False(GameOver(hud));
			Steps(15);
			Assert.True(GameOver(hud));
		}
	}

	[Fact]
	public void HudsPauseLikePauseScript()
	{
		foreach (var (make, clock) in huds)
		{
			MonoBehaviour hud = make();
			Engine.Step();
			Click(100, 150);
			Assert.True(Drawn("style20"));
			Assert.Equal(0, Time.timeScale);
			Click(400, 360);
			Assert.Equal(1, Time.timeScale);
			Click(100, 150);
			Click(650, 360);
			Assert.Equal("LoadLevel a1", Engine.log[Engine.log.Count - 1]);
		}
	}

	internal static carcontrolUI1 TimeMode()
	{
		carcontrolUI1 hud = Car<carcontrolUI1>().GetComponent<carcontrolUI1>();
		GameObject point = Make("atpoint_1"), hospital = Make("atpoint_Hosp");
		point.transform.position = new Vector3(5, 0, 0);
		hospital.transform.position = new Vector3(9, 0, 0);
		return Set(hud, "stracher_On", Make("stracher_On"), "stracher_Off1", Make("stracher_Off1"), "atpoint_1", point, "atpoint_Hosp", hospital);
	}

	[Fact]
	public void TimeModeHudSpawnsStretchersUpToSixAndOneAtTheHospital()
	{
		carcontrolUI1 hud = TimeMode();
		// Time_Mode and a hidden stracher_Off1 are set before the first frame, which is expected
		// to hide stracher_On, show stracher_Off1 and start the 180 s clock at 02:59:98.
		hud.stracher_Off1.SetActive(false);
		PlayerPrefs.SetInt("Time_Mode", 3);
		Engine.Step();
		Assert.False(hud.stracher_On.active);
		Assert.True(hud.stracher_Off1.active);
		Assert.Equal(0, PlayerPrefs.GetInt("ArrowDirectionTM"));
		Assert.True(Drawn("\"02:59:98\" style0"));
		Assert.Equal(0, Count("stracher_Off1(Clone)"));

		// Each frame that finds Strecher at 1 spawns one stracher_Off1 clone and clears the flag,
		// up to six clones; a seventh request keeps the flag at 1.
		for (int i = 1; i <= 7; i++)
		{
			PlayerPrefs.SetInt("Strecher", 1);
			Engine.Step();
			Assert.Equal(System.Math.Min(i, 6), Count("stracher_Off1(Clone)"));
			Assert.Equal(i <= 6 ? 0 : 1, PlayerPrefs.GetInt("Strecher"));
		}

		Enters(hud, "boxcollider1");
		Steps(2);
		Assert.True(carcontrolUI1.Gateopen_bool);
		Assert.Equal(1, PlayerPrefs.GetInt("ArrowDirectionTM"));
		Steps(230);
		Assert.Equal(5, Count("stracher_Off1(Clone)"));

		hud.gameObject.SendMessage("OnTriggerExit", Box("out", "Untagged", Vector3.zero));
		Engine.Step();
		Enters(hud, "boxcollider2");
		Steps(3);
		// Entering boxcollider2 puts a stracher_On clone at the hospital, (9,0,0), resets the
		// arrow and stores MissionComplete; 230 frames later that clone is gone.
		Assert.Equal(new Vector3(9, 0, 0), Engine.objects.Single(o => o.name == "stracher_On(Clone)").transform.position);
		Assert.Equal(0, PlayerPrefs.GetInt("ArrowDirectionTM"));
		Assert.Equal(1, PlayerPrefs.GetInt("MissionComplete"));
		Steps(230);
		Assert.Equal(0, Count("stracher_On(Clone)"));

		Enters(hud, "LevelComplete");
		Steps(2);
		Assert.True(Drawn("style25") && !Drawn("style8"));
		Click(400, 360);
		Assert.Equal("LoadLevel a2", Engine.log[Engine.log.Count - 1]);
		TimeMode();
		Engine.Step();
		Assert.True(Drawn("style8"));
	}
}
