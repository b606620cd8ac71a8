/*
 * Tests Unity scene props: gates, walkers, screen switchers, arrows, a car cut scene, brakes, an
 * explosion and a runner. Each test builds objects through the static Host helpers and advances
 * the engine a counted number of steps. Several tests loop over two variants, pairing a rescue or
 * time-mode HUD with the matching component named by string, so one body checks both. Paired
 * checks before and after a short run pin the step at which a gate, screen or timer changes.
 * Static fields and PlayerPrefs outlive a single object, so tests set them before reading them.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Host;

public class PropTests
{
	/// <summary>
	/// Makes an empty object at the given point and returns its transform, which the props use as a
	/// destination.
	/// </summary>
	static Transform Target(float x, float y, float z)
	{
		GameObject target = Make("Target");
		target.transform.position = new Vector3(x, y, z);
		return target.transform;
	}

	[Fact]
	public void FirstGatesWaitForTheirHudsGateOneThenSlideOntoTheirTarget()
	{
		foreach (bool rescue in new[] { true, false })
		{
			MonoBehaviour hud = rescue ? (MonoBehaviour)HudTests.Rescue() : HudTests.TimeMode();
			// At speed 2 the gate shows 0.04 after two steps, so ten units take roughly 250 steps.
			// It is still short of 10 after 250 steps and arrives within ten more.
			MonoBehaviour gate = Set(Add(Make("Gate"), rescue ? "GateOpen" : "GateOpen3"), "target", Target(0, 10, 0), "speed", 2f);
			// Twenty idle steps show that the gate waits for the HUD trigger rather than moving on
			// its own.
			Steps(20);
			Assert.Equal(Vector3.zero, gate.transform.position);
			Enters(hud, "boxcollider1");
			Steps(2);
			Assert.Equal(0.04f, gate.transform.position.y, 4);
			Steps(248);
			Assert.True(gate.transform.position.y < 10);
			Steps(10);
			Assert.Equal(10f, gate.transform.position.y);
		}
	}

	[Fact]
	public void SecondGatesMarkTheMissionAndOpenOnGateTwo()
	{
		foreach (bool screens in new[] { true, false })
		{
			carcontrolUI hud = HudTests.Rescue();
			// MissionComplete starts at 1 so the first step can be seen clearing it to 0.
			PlayerPrefs.SetInt("MissionComplete", 1);
			GameObject on = Make("Screen_On"), off = Make("Screen_Off");
			MonoBehaviour gate = Set(Add(Make("Gate"), screens ? "GateOpen1" : "GateOpen4"), "target", Target(0, 0, 3), "speed", 1f);
			if (screens) Set(gate, "Screen_On", on, "Screen_Off", off);
			// mission_bool is read and written with a null target, so it is a static field shared
			// by every gate of that type.
			var mission = gate.GetType().GetField("mission_bool");
			mission.SetValue(null, true);
			Engine.Step();
			Assert.Equal(0, PlayerPrefs.GetInt("MissionComplete"));
			Assert.False((bool)mission.GetValue(null));
			// Only the screen variant has its Screen_On object switched off at start.
			Assert.Equal(!screens, on.active);

			Enters(gate, "target2");
			Engine.Step();
			Assert.True((bool)mission.GetValue(null));
			Assert.Equal(1, PlayerPrefs.GetInt("MissionComplete"));
			// Marking the mission does not move the gate; only the HUD entering boxcollider2 does.
			Steps(10);
			Assert.Equal(Vector3.zero, gate.transform.position);

			Enters(hud, "boxcollider2");
			// Three units at speed 1 take about 150 steps, so 200 steps are enough to arrive.
			Steps(200);
			Assert.Equal(new Vector3(0, 0, 3), gate.transform.position);
			Assert.Equal(screens, on.active && !off.active);
		}
	}

	[Fact]
	public void CutSceneGateMovesShowsTheInjuredThenLoadsSceneThree()
	{
		// rescue, the name at index three in the list given to Reset, is the scene the log must
		// show.
		Reset("main", "levely", "a1", "rescue");
		MonoBehaviour gate = Set(Make("Gate").AddComponent<GateOpen2>(), "target", Target(100, 0, 0), "speed", 1f);
		var injured = new List<GameObject>();
		// Fills the fields injured1 to injured6 by name, keeping the objects in order so each can
		// be checked.
		for (int i = 1; i <= 6; i++) { injured.Add(Make("injured" + i)); Set(gate, "injured" + i, injured[i - 1]); }
		Engine.Step();
		Assert.Equal(0.02f, gate.transform.position.x, 4);
		// The injured appear somewhere between step 96 and step 106, and the scene load between
		// step 396 and step 406.
		Steps(95);
		Assert.DoesNotContain(injured, o => o.active);
		Steps(10);
		Assert.All(injured, o => Assert.True(o.active));
		Steps(290);
		Assert.Empty(Engine.log);
		Steps(10);
		Assert.Equal(new[] { "LoadLevel rescue" }, Engine.log);
	}

	[Fact]
	public void OntriggerOpensItsGatesAndTheWalkersAndScreensFollow()
	{
		Reset();
		// These flags are static, so they are cleared first and the two set later are cleared
		// again at the end.
		Ontrigger.collision_bool = Ontrigger.collision_bool_1 = Ontrigger.collision_bool_2 = Ontrigger.collision_bool_3 = false;
		Ontrigger trig = Make("Car").AddComponent<Ontrigger>();
		Move move = Set(Make("Walker").AddComponent<Move>(), "target", Target(0, 0, 2), "speed", 1f);
		Move1 move1 = Set(Make("Walker1").AddComponent<Move1>(), "target", Target(0, 0, -2), "speed", 1f);
		GameObject on = Make("Screen_On"), off = Make("Screen_Off");
		Set(Make("Screens").AddComponent<setactive>(), "Screen_On", on, "Screen_Off", off);
		Engine.Step();
		Assert.True(on.active && !off.active);

		// Entering boxcollider1 alone leaves Gateopen_bool false. The loop then exits and enters
		// boxcollider2, then boxcollider1 again, and only that sequence opens the gate.
		Enters(trig, "boxcollider1");
		Steps(2);
		Assert.False(Ontrigger.Gateopen_bool);
		foreach (string box in new[] { "boxcollider2", "boxcollider1" })
		{
			trig.gameObject.SendMessage("OnTriggerExit", trig.object_pick);
			Engine.Step();
			Enters(trig, box);
			Engine.Step();
		}
		Assert.True(Ontrigger.Gateopen_bool);
		Assert.Equal(0.02f, move.transform.position.z, 4);
		// At 0.02 per step the walker covers two units in about 100 steps. done_1 and the screen
		// swap still come only after step 245 and by step 255.
		Steps(245);
		Assert.Equal(new Vector3(0, 0, 2), move.transform.position);
		Assert.False(Move.done_1 || off.active);
		Steps(10);
		Assert.True(Move.done_1 && !on.active && off.active);

		// Setting these two flags directly stands in for their triggers and starts the second
		// walker and Gateopen_bool_o.
		Ontrigger.collision_bool_2 = Ontrigger.collision_bool_3 = true;
		Steps(260);
		Assert.True(Ontrigger.Gateopen_bool_o && Move1.done_2);
		Assert.Equal(new Vector3(0, 0, -2), move1.transform.position);
		Assert.False(off.active);
		Ontrigger.collision_bool_2 = Ontrigger.collision_bool_3 = false;
	}

	[Fact]
	public void ArrowsPointAtTheObjectiveThenTheHospital()
	{
		foreach (bool rescue in new[] { true, false })
		{
			MonoBehaviour hud = rescue ? (MonoBehaviour)HudTests.Rescue() : HudTests.TimeMode();
			GameObject hospital = Make("Hospital_Des"), objective = Make("Objective_Des");
			objective.SetActive(false);
			Set(Add(Make("Arrow"), rescue ? "arrowdirection" : "arrowdirection1"), "Hospital_Des", hospital, "Objective_Des", objective);
			Engine.Step();
			Assert.True(objective.active && !hospital.active);
			Enters(hud, "boxcollider1");
			Steps(2);
			Assert.True(hospital.active && !objective.active);
			// Leaving the trigger and setting the arrow pref to 2 must keep the hospital arrow
			// shown.
			hud.gameObject.SendMessage("OnTriggerExit", hud.collider);
			Engine.Step();
			PlayerPrefs.SetInt(rescue ? "ArrowDirection" : "ArrowDirectionTM", 2);
			Steps(2);
			Assert.True(hospital.active && !objective.active);
		}
	}

	[Fact]
	public void ArrowsSpinAndBobBetweenTheirMarks()
	{
		// Each entry pairs an arrow script with the lowest and highest heights it should bob
		// between.
		var marks = new (string script, float lower, float upper)[] {
			("arrowScript", 54.57f, 56.5f), ("arrowScript1", 28.62185f, 30), ("arrowScript2", 31.11332f, 33), ("arrowScript3", 32.62707f, 34),
			("arrowScript4", 29.24f, 31), ("arrowScript5", 54.559f, 56), ("arrowScript6", 40.36185f, 42), ("arrowScript7", 24.82f, 26),
			("arrowScript8", 39.17022f, 41) };
		foreach (var (script, lower, upper) in marks)
		{
			Reset();
			GameObject arrow = Make("Arrow");
			// Starting half a unit above the lower mark puts the arrow inside its band.
			arrow.transform.position = new Vector3(3, lower + 0.5f, 7);
			Add(arrow, script);
			Steps(50);
			// Fifty steps giving 50 degrees of z means the arrow spins one degree per step.
			Assert.Equal(50, arrow.transform.eulerAngles.z, 1);
			float top = float.MinValue, bottom = float.MaxValue;
			for (int i = 0; i < 200; i++)
			{
				Engine.Step();
				top = System.Math.Max(top, arrow.transform.position.y);
				bottom = System.Math.Min(bottom, arrow.transform.position.y);
			}
			// The 0.081 margin allows one step of travel past a mark before the arrow turns back.
			Assert.InRange(top, upper, upper + 0.081f);
			Assert.InRange(bottom, lower - 0.081f, lower);
			Assert.Equal(3, arrow.transform.position.x);
		}
	}

	[Fact]
	public void HitCarPlaysItsCutScene()
	{
		Reset();
		GameObject car = Make("Car");
		car.AddComponent<Rigidbody>();
		HitCar hit = car.AddComponent<HitCar>();
		foreach (string field in new[] { "cam", "UI", "sniper", "soldier1", "soldier2", "foji" }) Set(hit, field, Make(field));
		Engine.Step();
		// An Untagged contact must not start the cut scene.
		Enters(hit, "Untagged");
		Engine.Step();
		Assert.True(hit.cam.active && hit.UI.active && !hit.foji.active);

		Enters(hit, "change");
		Assert.Equal(RigidbodyConstraints.FreezeAll, car.GetComponent<Rigidbody>().constraints);
		Assert.True(!hit.cam.active && !hit.UI.active && hit.foji.active);
		// The sniper appears between step 240 and step 241 after the change contact. The car is
		// destroyed six steps after the 180 that follow.
		Steps(239);
		Assert.False(hit.sniper.active);
		Steps(2);
		Assert.True(hit.sniper.active && !hit.foji.active);
		Steps(180);
		Assert.True(car && !hit.soldier1.active);
		Steps(6);
		Assert.False(car);
		Assert.True(hit.soldier1.active && hit.soldier2.active);
	}

	[Fact]
	public void ApplyBrakesHoldsTheCarOnlyAfterItsTriggerAndReleasesIt()
	{
		Reset();
		GameObject car = Make("Car");
		car.AddComponent<Rigidbody>();
		ApplyBrakes brakes = Set(car.AddComponent<ApplyBrakes>(), "cam1", Make("cam1"), "cam2", Make("cam2"));
		// With no trigger, 400 steps leave the cameras, the timer and the log unchanged.
		Steps(400);
		Assert.True(brakes.cam1.active && !brakes.cam2.active);
		Assert.Equal(0, brakes.timer);
		Assert.Empty(Engine.log);

		Enters(brakes, "boxcollider2");
		Assert.True(!brakes.cam1.active && brakes.cam2.active);
		Assert.Equal(RigidbodyConstraints.FreezePositionZ, car.GetComponent<Rigidbody>().constraints);
		// The brake holds the car for more than 200 steps and releases it by step 350, restoring
		// unfrozen constraints.
		Steps(200);
		Assert.True(brakes.cam2.active);
		Steps(150);
		Assert.True(brakes.cam1.active && !brakes.cam2.active);
		Assert.Equal(RigidbodyConstraints.None, car.GetComponent<Rigidbody>().constraints);

		// A second entry runs the same cycle again, so the hold is not a one-time event.
		Enters(brakes, "boxcollider2");
		Steps(200);
		Assert.True(brakes.cam2.active);
		Assert.Equal(RigidbodyConstraints.FreezePositionZ, car.GetComponent<Rigidbody>().constraints);
		Steps(150);
		Assert.True(brakes.cam1.active && !brakes.cam2.active);
	}

	/// <summary>Records the explosion's messages, as a damageable object of a scene would.</summary>
	public class Damage : MonoBehaviour
	{
		/// <summary>
		/// Collects each received message as text so tests can compare whole sequences, duplicates
		/// included.
		/// </summary>
		public List<string> got = new List<string>();
		/// <summary>
		/// The 0.### format drops trailing zeros, so a damage of 60 is recorded as "60".
		/// </summary>
		void ApplyDamage(float v) { got.Add("ApplyDamage " + v.ToString("0.###")); }
		void PlayerDamage(float v) { got.Add("PlayerDamage " + v.ToString("0.###")); }
		void Exploasion(float v) { got.Add("Exploasion " + v.ToString("0.###")); }
	}

	static e Explosion(params AudioClip[] sounds)
	{
		Reset();
		GameObject blast = Make("Explosion");
		blast.AddComponent<AudioSource>();
		// The sounds array, empty or not, goes into explosionSounds before the first step runs the
		// blast.
		return Set(blast.AddComponent<e>(), "explosionSounds", sounds);
	}

	static Damage Target(string tag, float x)
	{
		GameObject owner = Make("Owner");
		// The collider is a child of the Damage owner, so the owner receives messages only when
		// they are sent upward from the part.
		Collider part = Box("Part", tag, new Vector3(x, 0, 0));
		part.transform.parent = owner.transform;
		return owner.AddComponent<Damage>();
	}

	[Fact]
	public void ExplosionDamagesBySendMessageUpwardsSoundsAndRemovesItself()
	{
		e blast = Explosion(Clip("boom", 1));
		PlayerPrefs.SetString("Sound Status", "True");
		PlayerPrefs.SetInt("Blood", 1);
		Damage untagged = Target("Untagged", 2.5f), player = Target("Player", -2.5f);
		Engine.Step();
		// The untagged part at 2.5 takes 60 where a part at the centre takes 100. It receives
		// Exploasion twice, while the Player-tagged part receives it once.
		Assert.Equal(new[] { "ApplyDamage 60", "PlayerDamage 60", "Exploasion 60", "Exploasion 60" }, untagged.got);
		Assert.Equal(new[] { "ApplyDamage 60", "PlayerDamage 60", "Exploasion 60" }, player.got);
		Assert.Equal(new[] { "Play boom" }, Engine.log);
		// Blood turns from 1 to 0 between step 10 and step 12.
		Steps(9);
		Assert.Equal(1, PlayerPrefs.GetInt("Blood"));
		Steps(2);
		Assert.Equal(0, PlayerPrefs.GetInt("Blood"));
		// With a clip, the blast is destroyed between step 49 and step 51.
		Steps(38);
		Assert.True(blast);
		Steps(2);
		Assert.False(blast);
	}

	[Fact]
	public void ExplosionFallsOffFromTheCentreToTheRadiusAndIsSilentWithoutSounds()
	{
		e blast = Explosion();
		Damage centre = Target("Untagged", 0), edge = Target("Untagged", 5.6f);
		Engine.Step();
		Assert.Equal("ApplyDamage 100", centre.got[0]);
		// A part 5.6 away from the centre lies outside the blast and gets nothing.
		Assert.Empty(edge.got);
		Assert.Empty(Engine.log);
		// Without sounds the blast lasts until a point between step 99 and step 101.
		Steps(98);
		Assert.True(blast);
		Steps(2);
		Assert.False(blast);

		Explosion(Clip("boom", 1));
		// Sound Status set to False keeps the clip from playing.
		PlayerPrefs.SetString("Sound Status", "False");
		Engine.Step();
		Assert.Empty(Engine.log);
	}

	[Fact]
	public void BlastRunnerWalksToBothTargetsFacingItsWayThenStops()
	{
		Reset();
		// At speed 2 the runner covers 0.04 per step: two units in 50 steps, then the four-unit
		// leg by step 200.
		PlayerBlastRun runner = Set(Make("Runner").AddComponent<PlayerBlastRun>(), "target1", Target(0, 0, 4), "target2", Target(4, 0, 4), "speed", 2f);
		Steps(50);
		Assert.Equal(new Vector3(0, 0, 2), runner.transform.position);
		Assert.InRange(runner.transform.eulerAngles.y, 0, 0.5f);
		Steps(150);
		Assert.Equal(new Vector3(4, 0, 4), runner.transform.position);
		// Facing +x after the turn gives a yaw of 90, with no pitch or roll.
		Assert.Equal(90, runner.transform.eulerAngles.y, 0);
		Assert.Equal(0, runner.transform.eulerAngles.x);
		Assert.Equal(0, runner.transform.eulerAngles.z);
		// Once at target2 the runner stays put.
		Steps(50);
		Assert.Equal(new Vector3(4, 0, 4), runner.transform.position);
	}
}
