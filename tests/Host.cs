// The host's part in the tests: scenes built out of the real scripts, as Unity would load them.
using System;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Host
{
	public static void Reset(params string[] scenes)
	{
		Engine.Reset();
		Engine.scenes.Clear();
		Engine.scenes.AddRange(scenes);
		Engine.sceneLoaded = null;
	}

	/// <summary>Loads a scene by name and lets build fill it, as the player loads a level.</summary>
	public static void Enter(string scene, Action build)
	{
		Engine.sceneLoaded = name => build();
		Application.LoadLevel(scene);
		Engine.Step();
		Engine.log.Clear();
	}

	public static GameObject Make(string name, string tag = "Untagged") { return new GameObject(name) { tag = tag }; }

	/// <summary>An object with an AudioSource and the script, the usual shape of a menu or a car.</summary>
	public static T With<T>(string name) where T : Component, new()
	{
		GameObject go = Make(name);
		go.AddComponent<AudioSource>();
		return go.AddComponent<T>();
	}

	/// <summary>A car of a level scene: Rigidbody, AudioSource and the script, with its skin.</summary>
	public static GameObject Car<T>(string scene = "a1") where T : Component, new()
	{
		GameObject car = null;
		Reset("main", "levely", "a1", "a2");
		Enter(scene, () =>
		{
			car = Make("Car");
			car.AddComponent<Rigidbody>();
			car.AddComponent<AudioSource>();
			Set(car.AddComponent<T>(), "guiSkin", Skin());
		});
		return car;
	}

	/// <summary>Adds the script of the project named type.</summary>
	public static MonoBehaviour Add(GameObject go, string type)
	{
		return (MonoBehaviour)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(typeof(levelScript).Assembly.GetType(type)).Invoke(go, null);
	}

	/// <summary>Sends the trigger entry of a box with this tag, as physics would.</summary>
	public static void Enters(Component who, string tag) { who.gameObject.SendMessage("OnTriggerEnter", Box(tag, tag, Vector3.zero)); }

	public static Collider Box(string name, string tag, Vector3 position)
	{
		GameObject go = Make(name, tag);
		go.transform.position = position;
		return go.AddComponent<Collider>();
	}

	public static GUIStyle Style(string name) { return new GUIStyle { name = name }; }
	public static Texture2D Tex(string name) { return new Texture2D(1, 1) { name = name }; }
	public static AudioClip Clip(string name, float length = 1) { return new AudioClip(name, length); }

	public static GUISkin Skin()
	{
		var skin = new GUISkin { customStyles = new GUIStyle[30] };
		for (int i = 0; i < skin.customStyles.Length; i++) skin.customStyles[i] = Style("style" + i);
		return skin;
	}

	/// <summary>Sets public fields by name, as the Inspector does.</summary>
	public static T Set<T>(T script, params object[] pairs)
	{
		for (int i = 0; i < pairs.Length; i += 2) script.GetType().GetField((string)pairs[i]).SetValue(script, pairs[i + 1]);
		return script;
	}

	public static void Steps(int n, float dt = 0.02f) { for (int i = 0; i < n; i++) Engine.Step(dt); }
	public static void Click(float x, float y) { Engine.Click(x, y); Steps(2); }
	public static void Press(KeyCode key) { Engine.Press(key); Steps(2); }
	/// <summary>The last OnGUI pass drew this whole line, or something with this style or texture name.</summary>
	public static bool Drawn(string line) { return Engine.gui.Exists(l => l == line || l.EndsWith(" " + line)); }
}
