/*
 * Tests the level-select screen. Build places ten 2×2 boxes in two rows at depth 10 before the
 * main camera and puts a lock on every level but the first. The tests unlock levels through s keys
 * and click them at their screen points.
 */
using UnityEngine;
using Xunit;
using static Host;

public class LevelSelectTests
{
	static levelScript Build()
	{
		Reset("main", "levely");
		Make("Main Camera", "MainCamera").AddComponent<Camera>();
		levelScript script = Set(With<levelScript>("LevelSelect"), "click", Clip("click"));
		for (int i = 1; i <= 10; i++)
		{
			Collider level = Box("level" + i, "Untagged", Position(i));
			level.transform.localScale = new Vector3(2, 2, 1);
			if (i == 1) continue;
			GameObject kilit = Make("kilit" + i);
			kilit.AddComponent<Renderer>();
			Set(script, "level" + i + "object", level.gameObject, "kilit" + i, kilit);
		}
		return script;
	}

	/// <summary>
	/// Five columns from x -6 to 6 in steps of 3 and two rows at y 1.5 and -1.5; level 7 lies at
	/// (-3,-1.5).
	/// </summary>
	static Vector3 Position(int i) { return new Vector3(-6 + 3 * ((i - 1) % 5), 1.5f - 3 * ((i - 1) / 5), 10); }

	/// <summary>Clicks the GUI point where the main camera (5 units to the top edge) sees level i.</summary>
	static void ClickLevel(int i)
	{
		Vector3 p = Position(i);
		// 72 pixels per unit, 360/5, around the screen centre: level 2 at (-3,1.5) is clicked at
		// (424,252).
		Click(640 + p.x * 72, 360 - p.y * 72);
	}

	[Fact]
	public void UnlockedLevelsShowAndAClickLoadsTheirScene()
	{
		levelScript script = Build();
		PlayerPrefs.SetInt("s2", 1);
		PlayerPrefs.SetInt("s5", 1);
		Engine.Step();
		Assert.True(script.level2object.active && script.level5object.active);
		Assert.False(script.kilit2.renderer.enabled || script.kilit5.renderer.enabled);
		Assert.True(script.kilit3.renderer.enabled);
		Assert.False(script.level3object.active);

		Engine.Click(640 - 3 * 72, 360 - 1.5f * 72);
		Engine.Step();
		Assert.Equal(new[] { "PlayOneShot click", "LoadLevel a2" }, Engine.log);
		Assert.Contains("DrawTexture (0,0,1280,720) \"\" loading", Engine.gui);
	}

	[Fact]
	public void EveryLevelLoadsItsSceneWithTheOverlayAndLockedOrEmptyClicksLoadNothing()
	{
		for (int i = 1; i <= 10; i++)
		{
			levelScript script = Build();
			for (int k = 2; k <= 10; k++) PlayerPrefs.SetInt("s" + k, 1);
			Engine.Step();
			ClickLevel(i);
			Assert.Contains("LoadLevel a" + i, Engine.log);
			Assert.True(script.isloadingScreen, "level " + i + " shows the loading overlay");
		}

		Build();
		PlayerPrefs.SetInt("s2", 1);
		Engine.Step();
		// Level 3 is still locked and (640,700) lies below every box, so neither click logs
		// anything.
		ClickLevel(3);
		Click(640, 700);
		Assert.Empty(Engine.log);
	}
}
