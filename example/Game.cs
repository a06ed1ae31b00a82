// The start: does the engine's part and no more. It builds the scenes from the game's scripts, loads
// the first and runs frames, reading one command a line from standard input (see README.md); what
// the stand-ins print is the screen.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Game
{
	/// <summary>Seconds of one frame.</summary>
	public const float FrameTime = 1f / 30;

	public static void Main()
	{
		Launch("splash");
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
		{
			// As the engine does, an error is logged and the game goes on.
			try { Do(line); } catch (Exception e) { Console.WriteLine("[error] " + (e.InnerException ?? e).Message); }
		}
	}

	/// <summary>Starts the program afresh at a scene; PlayerPrefs stay.</summary>
	public static void Launch(string scene)
	{
		Engine.scenes["splash"] = Scenes.Splash;
		Engine.scenes["templeRun"] = Scenes.TempleRun;
		Engine.scenes["inventory"] = Scenes.Inventory;
		Engine.Launch(scene);
	}

	/// <summary>Runs one command; all but wait and show run one frame with it.</summary>
	public static void Do(string line)
	{
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		string what = words.Length > 1 ? words[1] : null;
		switch (words[0])
		{
			case "wait":
				for (int i = (int)Math.Round(float.Parse(what, CultureInfo.InvariantCulture) / FrameTime); i > 0 && !Engine.quit; i--)
					Engine.Frame(FrameTime);
				return;
			case "show":
				foreach (GameObject go in what == null ? Engine.objects.Where(o => o.transform.parent == null && o.active).ToArray() : new[] { Find(what) })
					if (go != null) Show(go.transform, "");
				return;
			case "send":
				GameObject target = Find(what);
				if (target != null) target.SendMessage(words[2], words.Length > 3 ? Argument(words[3]) : null);
				break;
			case "key":
				Engine.keys.Add(what);
				break;
			case "swipe":
				Vector3 start = new Vector3(240, 400, 0);
				Engine.mousePosition = start;
				Engine.mouseDown = true;
				Engine.Frame(FrameTime);
				Engine.mousePosition = start + (what == "up" ? new Vector3(0, 100, 0) : what == "down" ? new Vector3(0, -100, 0)
					: what == "left" ? new Vector3(-100, 0, 0) : new Vector3(100, 0, 0));
				Engine.mouseUp = true;
				break;
			case "hit":
			case "enter":
				GameObject player = Find("Player");
				if (player != null) player.GetComponent<CharacterController>().touching.Add(Collider(what, words.Length > 2 ? words[2] : what, words[0] == "enter"));
				break;
			case "background":
				Engine.Broadcast("OnApplicationPause", true);
				break;
			case "load":
				Application.LoadLevel(what);
				break;
			default:
				Console.WriteLine("unknown command: " + words[0]);
				return;
		}
		Engine.Frame(FrameTime);
	}

	static GameObject Find(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null) Console.WriteLine("no active object named " + name);
		return go;
	}

	static object Argument(string word)
	{
		bool flag;
		float number;
		if (bool.TryParse(word, out flag)) return flag;
		if (float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out number)) return number;
		return word;
	}

	/// <summary>A collider so tagged under a parent so named; each has a first child with Luka's clips.</summary>
	static Collider Collider(string tag, string parentName, bool trigger)
	{
		GameObject parent = new GameObject(parentName);
		Scenes.Model(parent);
		GameObject go = new GameObject(tag) { tag = tag };
		go.transform.parent = parent.transform;
		Scenes.Model(go);
		Collider collider = go.AddComponent<Collider>();
		collider.isTrigger = trigger;
		return collider;
	}

	static void Show(Transform t, string indent)
	{
		GameObject go = t.gameObject;
		if (!go.active) return;
		string line = indent + go.name;
		if (t.localPosition.magnitude > 0) line += " at " + t.localPosition;
		foreach (Component c in go.GetComponents<Component>())
		{
			if (c is UILabel) line += " \"" + ((UILabel)c).text + "\"";
			if (c is UISprite) line += " sprite=" + ((UISprite)c).spriteName;
			if (c is UISlider) line += " slider=" + ((UISlider)c).sliderValue.ToString("0.##", CultureInfo.InvariantCulture);
			if (c is Renderer && ((Renderer)c).material.mainTexture != null) line += " texture=" + ((Renderer)c).material.mainTexture.name;
			if (c is Animation) line += string.Concat(((Animation)c).Cast<AnimationState>().Where(s => ((Animation)c).IsPlaying(s.name)).Select(s => " playing=" + s.name));
		}
		Console.WriteLine(line);
		for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i), indent + "  ");
	}
}
