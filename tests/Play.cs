// What every test shares: a fresh PlayerPrefs file, the screen captured, the start's commands.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base class for every test. Each instance gets its own prefs file and captures all console
/// output. Parallel runs are switched off because the environment variable and Console.Out are
/// shared by the whole process.
/// </summary>
public abstract class Play : IDisposable
{
	readonly StringWriter screen = new StringWriter();
	/// <summary>
	/// A GUID in the name keeps each test's saved state apart from every other test.
	/// </summary>
	readonly string prefs = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");

	protected Play()
	{
		// This is set before any launch, so every Launch in one test, relaunches included, shares
		// this file until Dispose deletes it.
		Environment.SetEnvironmentVariable("PLAYERPREFS", prefs);
		Console.SetOut(screen);
	}

	public void Dispose()
	{
		File.Delete(prefs);
	}

	/// <summary>A new run of the program at the scene, up to its first frame.</summary>
	protected string Launch(string scene)
	{
		// The buffer's length before the call marks where this call's output begins. Only text
		// appended after it is returned, and Run works the same way.
		int from = screen.GetStringBuilder().Length;
		Game.Launch(scene);
		// One frame is run so that first-frame output, such as start-up logs and daily coins, is
		// included.
		Engine.Frame(Game.FrameTime);
		return screen.ToString().Substring(from);
	}

	/// <summary>The start's commands; what they printed.</summary>
	protected string Run(params string[] commands)
	{
		int from = screen.GetStringBuilder().Length;
		foreach (string command in commands) Game.Do(command);
		return screen.ToString().Substring(from);
	}

	protected static GameObject Obj(string path)
	{
		string[] names = path.Split(new[] { '/' }, 2);
		// The text before the first slash names the object and the rest is found below it. For
		// example, "Player/Panda" takes objects named Player and then finds their Panda child.
		// Among several matches the last one in Engine.objects with a hit wins, and no hit throws.
		return Engine.objects.Where(o => o.name == names[0])
			.Select(o => names.Length == 1 ? o.transform : o.transform.Find(names[1])).Last(t => t != null).gameObject;
	}

	protected static bool Shown(string path) { return Obj(path).active; }
	protected static string Text(string path) { return Obj(path).GetComponent<UILabel>().text; }
	protected static string Sprite(string path) { return Obj(path).GetComponent<UISprite>().spriteName; }
	protected static float Slider(string path) { return Obj(path).GetComponent<UISlider>().sliderValue; }
	protected static Vector3 At(string path) { return Obj(path).transform.localPosition; }
	protected static MainScript Main { get { return Obj("GameManager").GetComponent<MainScript>(); } }
	protected static ScoreManager Score { get { return Obj("GameManager").GetComponent<ScoreManager>(); } }
	protected static string Animating(string path)
	{
		Animation animation = Obj(path).animation;
		// Returns the name of the first playing animation state, or null if none is playing.
		return animation.Cast<AnimationState>().Select(s => s.name).FirstOrDefault(animation.IsPlaying);
	}
}
