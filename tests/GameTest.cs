using System.Collections.Generic;
using UnityEngine;
using Xunit;

// The game's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test has its own save file and seed, and drives frames as the console start does.
/// </summary>
public abstract class GameTest : System.IDisposable
{
	readonly string prefs = System.IO.Path.GetTempFileName();

	protected GameTest()
	{
		System.IO.File.Delete(prefs);
		PlayerPrefs.path = prefs;
		Global.tutorial = false;
		Random.InitState(7);
	}

	public void Dispose() { System.IO.File.Delete(prefs); }

	// A new run: scene 0 built, as the console start begins.
	protected List<string> Boot()
	{
		Engine.Boot();
		return Engine.TakeOutput();
	}

	// Input lines as typed at the console start; returns all that they printed.
	protected List<string> Keys(params string[] lines)
	{
		var all = new List<string>();
		foreach (string line in lines) all.AddRange(Program.Step(line));
		return all;
	}

	protected static List<string> Join(List<string> a, List<string> b) { a.AddRange(b); return a; }

	// A new run to the main menu, with the tutorial played or not.
	protected void ToMenu(bool tutorialPlayed)
	{
		Boot();
		Keys("1");
		EnterMenu(tutorialPlayed);
	}

	// From the start screen of a run already begun into the main menu.
	protected void EnterMenu(bool tutorialPlayed)
	{
		Global.tutorialPlayed = tutorialPlayed;
		Keys("space", "130");
		Assert.Equal("Menu", Scene);
	}

	// A new run through the menu into mission 1's shop, with the tutorial played.
	protected void ToShop()
	{
		ToMenu(true);
		Keys("down", "space", "100");
		Assert.Contains("scene: Level_1", Keys("space"));
		Keys("1");
	}

	// Buys six tool steps (three ammo, three scanners) and thirty fuel steps, then launches.
	protected void ToPlay()
	{
		ToShop();
		Keys("30 right", "1", "down", "60 right", "1", "space", "120");
		Assert.Equal("play", Global.state);
	}

	protected static Generator Field { get { return Find<Generator>("Generator"); } }

	// Copies one of the scene's prefabs into the field, as the generators do.
	protected static GameObject Spawn(Transform prefab, float x, float z)
	{
		return Object.Instantiate(prefab, new Vector3(x, 0, z), Quaternion.identity).gameObject;
	}

	protected static GameObject Probe { get { return GameObject.Find("Satelite"); } }

	// Keeps the field empty but for what a test puts in it.
	protected static void QuietField()
	{
		Field.enabled = false;
		Find<GeneratorBack>("Generator Back Left").enabled = false;
		Find<GeneratorBack>("Generator Back Right").enabled = false;
	}

	protected static string Scene { get { return Application.loadedLevelName; } }
	protected static T Find<T>(string name) where T : class { return GameObject.Find(name).GetComponent<T>(); }
	protected static string TextOf(string name) { return Find<UnityEngine.UI.Text>(name).text; }
}
