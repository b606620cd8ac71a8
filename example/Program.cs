// The host's part, as the Unity player would do it: it builds each scene out of the real scripts
// when the engine stand-in loads it, and plays one path from the main menu through level 1.
using System;
using System.Collections.Generic;
using UnityEngine;

static class Program
{
	/// <summary>
	/// Count of Engine.log lines already printed, so each Frames call prints only the lines added
	/// since the call before.
	/// </summary>
	static int logged;

	static void Main()
	{
		Engine.Reset();
		Engine.scenes.AddRange(new[] { "main", "levely", "a1", "a2", "a3", "a4", "a5", "a6", "a7", "a8", "a9", "a10" });
		// Each scene load the scripts request calls Build once the old scene is cleared; the first
		// scene is built directly here, since no load has been requested yet.
		Engine.sceneLoaded = Build;
		Build("main");
		Frames(2, "main menu");
		// Queued in GUI coordinates with y running down: the first of the next two frames puts the
		// mouse button down, and the second makes the click that a GUI.Button under (400, 300)
		// takes.
		Engine.Click(400, 300);
		Frames(2, "start clicked");
		Frames(1, "level select");
		Vector3 level1 = GameObject("level1").transform.position;
		// The camera at the origin has orthographic size 5 on a 720-pixel screen, so one world
		// unit is 72 pixels, and GUI y runs down: level1 at (-6, 1.5) maps to (208, 252).
		Engine.Click(640 + level1.x * 72, 360 - level1.y * 72);
		Frames(1, "level1 clicked");
		Frames(2, "level 1");
		// No physics runs in these steps, so the trigger message is sent by hand with the finish
		// line's collider.
		GameObject("Car").SendMessage("OnTriggerEnter", GameObject("FinishLine").GetComponent<Collider>());
		Frames(1, "finish line reached");
		Engine.Click(640, 320);
		Frames(2, "next clicked");
		Frames(1, "level select again");
		// Level objects have no Renderer, so their active flag is printed; kilit objects get one
		// in Build, so its enabled flag is printed.
		foreach (string n in new[] { "level2", "kilit2", "level3", "kilit3" })
		{
			GameObject go = GameObject(n);
			Console.WriteLine(n + (go.renderer != null ? " renderer " + (go.renderer.enabled ? "on" : "off") : go.active ? " active" : " inactive"));
		}
	}

	/// <summary>
	/// GUI lines come from the last frame only, since each Step clears Engine.gui before OnGUI
	/// runs.
	/// </summary>
	static void Frames(int n, string what)
	{
		for (int i = 0; i < n; i++) Engine.Step();
		Console.WriteLine("== " + what);
		for (; logged < Engine.log.Count; logged++) Console.WriteLine("log: " + Engine.log[logged]);
		foreach (string line in Engine.gui) Console.WriteLine("gui: " + line);
	}

	static readonly Dictionary<string, GameObject> made = new Dictionary<string, GameObject>();
	/// <summary>
	/// Make overwrites by name, so after a scene is rebuilt a lookup gives that scene's new object.
	/// </summary>
	static GameObject Make(string name) { return made[name] = new GameObject(name); }
	static GameObject GameObject(string name) { return made[name]; }

	static GUIStyle Style(string name) { return new GUIStyle { name = name }; }
	static Texture2D Texture(string name) { return new Texture2D(1, 1) { name = name }; }
	static AudioClip Clip(string name) { return new AudioClip(name, 1); }
	static GUISkin Skin()
	{
		var skin = new GUISkin { customStyles = new GUIStyle[30] };
		for (int i = 0; i < skin.customStyles.Length; i++) skin.customStyles[i] = Style("style" + i);
		return skin;
	}

	static void Build(string scene)
	{
		if (scene == "main")
		{
			var menu = Make("MainMenu");
			menu.AddComponent<AudioSource>().clip = Clip("arkases");
			var script = menu.AddComponent<MainScript>();
			script.car = Style("car");
			script.hillclimbrace = Style("hillclimbrace");
			script.start = Style("start");
			script.soundStyle = Style("sound");
			script.rate = Style("rate");
			script.sound = Texture("sound");
			script.soundmute = Texture("soundmute");
			script.arkases = Clip("arkases");
			script.button = Clip("button");
		}
		else if (scene == "levely")
		{
			var camera = Make("Main Camera");
			camera.tag = "MainCamera";
			camera.AddComponent<Camera>();
			var select = Make("LevelSelect");
			select.AddComponent<AudioSource>();
			var script = select.AddComponent<levelScript>();
			script.click = Clip("click");
			for (int i = 1; i <= 10; i++)
			{
				var level = Make("level" + i);
				// Five per row, 3 units apart: level 7 has i - 1 = 6, so x = -6 + 3 = -3 and y =
				// 1.5 - 3 = -1.5.
				level.transform.position = new Vector3(-6 + 3 * ((i - 1) % 5), 1.5f - 3 * ((i - 1) / 5), 10);
				level.transform.localScale = new Vector3(2, 2, 1);
				level.AddComponent<Collider>();
				if (i == 1) continue;
				var kilit = Make("kilit" + i);
				kilit.AddComponent<Renderer>();
				// From level 2 on, each level and its kilit object are set on levelScript by
				// reflection, through field names built from the number.
				typeof(levelScript).GetField("level" + i + "object").SetValue(script, level);
				typeof(levelScript).GetField("kilit" + i).SetValue(script, kilit);
			}
		}
		else if (scene == "a1")
		{
			var finish = Make("FinishLine");
			finish.tag = "Finish";
			finish.AddComponent<Collider>();
			var car = Make("Car");
			car.AddComponent<Rigidbody>();
			car.AddComponent<AudioSource>();
			var end = car.AddComponent<finishScript>();
			end.guiSkin = Skin();
			end.levelclear = Texture("levelclear");
			end.TimeOut = Texture("TimeOut");
			end.LevelFail = Texture("LevelFail");
			var pause = car.AddComponent<PauseScript>();
			pause.guiSkin = end.guiSkin;
			pause.buttonClick = Clip("buttonClick");
		}
		else
			Console.WriteLine("(scene " + scene + " is not built by this example)");
	}
}
