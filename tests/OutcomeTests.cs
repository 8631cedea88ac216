using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OutcomeTests : GameTest
{
	// A border bounces and damages, debris damages and is removed, meshes and music follow, the third hit ends the run.
	[Fact]
	public void HitsDamageTheProbeUntilGameOver()
	{
		ToPlay();
		QuietField();
		Keys("30 right");
		var bounce = Keys("120");
		Assert.Contains("sound: Crash", bounce);
		Assert.Contains("sound: Music", bounce);
		Assert.Equal(-4f, Probe.GetComponent<Rigidbody>().velocity.x, 3);
		Assert.Equal(1, Satelite.damaged);
		Assert.Equal("Probe 1", Find<MeshFilter>("Probe Model").mesh.name);
		Assert.Equal("Ammo 1", Find<MeshFilter>("Ammo 1").mesh.name);
		Assert.Equal("Tank Cube 1", Find<MeshFilter>("Tank Cube 1").mesh.name);
		Assert.Equal("Scanner 3 1", Find<Scanner_Script>("Ad_Scanners").mf.mesh.name);
		Assert.Equal("Music 1", Find<AudioSource>("Music").clip.name);

		var debris = Spawn(Field.debris, Probe.transform.position.x - 1, 5);
		Keys("20");
		Assert.Equal(2, Satelite.damaged);
		Assert.False(debris.live);
		Assert.Equal("Music 2", Find<AudioSource>("Music").clip.name);

		Spawn(Field.debris, Probe.transform.position.x - 1, 5);
		var over = Keys("20");
		Assert.Contains("shown: Game Over", over);
		Assert.Equal("gameover", Global.state);
		Assert.False(Find<MeshRenderer>("Probe Model").enabled);
		Assert.True(Time.timeScale < 1);
		Keys("down", "1");
		Assert.Contains("scene: Level_1", Keys("up", "1", "space"));
		Assert.Equal("shopping", Global.state);
	}

	// An asteroid or a large asteroid ends the run at the first touch.
	[Theory]
	[InlineData("scan")]
	[InlineData("large")]
	public void AsteroidsEndTheRunAtOnce(string kind)
	{
		ToPlay();
		QuietField();
		Spawn(kind == "scan" ? Field.asteroidScan : Field.largeAsteroid, Probe.transform.position.x, 10);
		Assert.Contains("shown: Game Over", Keys("40"));
		Assert.Equal(0, Satelite.damaged);
		Assert.Contains("scene: Menu", Keys("down", "1", "space"));
	}

	// Escape stops time; continue resumes, restart reloads the level in the shop, main menu loads the menu.
	[Fact]
	public void PauseContinuesRestartsAndLeaves()
	{
		ToPlay();
		Assert.Contains("shown: Pause", Keys("escape"));
		Assert.Equal(0, Time.timeScale);
		int frame = Global.frameCount;
		Keys("120");
		Assert.Equal(frame, Global.frameCount);
		Assert.Contains("sound: Menu Move", Keys("down"));
		Keys("1", "up", "1");
		Assert.Contains("hidden: Pause", Keys("space"));
		Assert.Equal("play", Global.state);
		Assert.Equal(1, Time.timeScale);
		Keys("1", "escape", "1", "down", "1");
		Assert.Contains("scene: Level_1", Keys("space"));
		Assert.Equal("shopping", Global.state);
		Assert.Equal(60, Global.secondsLeft);
		Keys("1", "down", "right", "1", "space", "120", "escape", "1", "down", "1", "down", "1");
		Assert.Contains("scene: Menu", Keys("space"));
	}

	// When time runs out camera and probe return, the result shows; retry reloads the shop; continue stores,
	// budgets, saves and loads the menu, where the next mission opens.
	[Fact]
	public void ResultStoresTheRunAndOpensTheNextMission()
	{
		ToPlay();
		QuietField();
		Keys("3660");
		Assert.Equal("wait2", Global.state);
		Keys("121");
		Assert.Equal("result", Global.state);
		Assert.Equal(GameObject.Find("Shopping Position").transform.position, GameObject.Find("Main Camera").transform.position);
		Assert.Equal(0f, Probe.transform.position.x);
		Keys("2");
		Assert.True(Find<Canvas>("Result").enabled);
		Assert.Equal("Data collected: 0/12\nProbe: \nTotal Bonus:", TextOf("Evaluation"));
		Assert.Equal("undamaged", TextOf("Damage"));
		Keys("down", "1");
		Assert.Contains("scene: Level_1", Keys("space"));
		Assert.Equal("shopping", Global.state);

		Keys("1", "10 right", "1", "down", "right", "1", "space", "120");
		Field.enabled = false;
		Spawn(Field.asteroidScan, Probe.transform.position.x + 3, 10);
		Keys("3781", "2");
		Assert.Equal("$2 million", TextOf("Money Total"));
		var saved = Keys("space");
		Assert.Contains("log: saved", saved);
		Assert.Contains("scene: Menu", saved);
		Assert.Equal(1, Global.levelLast);
		Assert.Equal(1, PlayerPrefs.GetInt("Last Level"));
		Assert.Equal(new[] { 1, 0, 0, 0 }, Global.collectedEnd);
		Assert.Equal((100 + 2) * 0.8f, Global.budget[1], 3);
		Keys("1", "down");
		Assert.StartsWith("MISSION FINISHED\nData collected: 1/12\nBonus get: $2 million", TextOf("Info"));
		Keys("1", "down");
		Assert.Equal("ACTUAL MISSION", TextOf("Info"));
	}

	// The probe's damage stage costs its price on the result screen.
	[Theory]
	[InlineData(0, "undamaged", 20)]
	[InlineData(1, "damaged", 15)]
	[InlineData(2, "heavily damaged", 10)]
	public void DamageCostsByStage(int stage, string state, int total)
	{
		ToShop();
		Satelite.damaged = stage;
		Global.money = 20;
		Global.state = "result";
		Keys("2");
		Assert.Equal(state, TextOf("Damage"));
		Assert.Equal(total, Global.money);
		Assert.Equal("$" + total + " million", TextOf("Money Total"));
	}

	// Story endings by mission and data; with 18 data collected the lucky roll always wins.
	[Theory]
	[InlineData(0, 1, 1, "Our mission was more then successful!")]
	[InlineData(1, 1, 2, "Our collected data helped scientists")]
	[InlineData(3, 3, 4, "We now have the proof for extraterrestrial life!")]
	[InlineData(3, 1, 2, "Our project is finished.")]
	public void StoryEndingsFollowMissionAndData(int level, int thirdStory, int story, string text)
	{
		ToShop();
		Global.level = level;
		Global.storyEnd[2] = thirdStory;
		Global.dataCollected = 18;
		Global.state = "result";
		Keys("2");
		Assert.Equal(story, Global.storyEnd[level]);
		Assert.StartsWith(text, TextOf("Story End"));
	}

	// Continuing after the fourth mission leads to the end screen.
	[Fact]
	public void ContinueAfterTheFourthMissionLoadsTheEnd()
	{
		ToShop();
		Global.level = 3;
		Global.state = "result";
		Keys("2");
		Assert.Contains("scene: End", Keys("space"));
		Assert.Equal(4, Global.levelLast);
	}

	// The next budget: last budget plus bonus, times the cuts; the protocell path after a revolution divides instead.
	[Fact]
	public void NextBudgetFollowsMissionAndStory()
	{
		Boot();
		Keys("1");
		var global = Find<Global>("Global");
		Global.budget = new[] { 100f, 80f, 60f, 0f };
		Global.moneyEnd = new[] { 20f, 10f, 4f, 0f };
		Global.levelLast = 1;
		global.CalculateBudget();
		Assert.Equal(96f, Global.budget[1], 3);
		Global.levelLast = 2;
		global.CalculateBudget();
		Assert.Equal(84.8f, Global.budget[2], 3);
		Global.budget[2] = 60f;
		Global.levelLast = 3;
		Global.storyEnd = new[] { 1, 2, 3, 0 };
		global.CalculateBudget();
		Assert.Equal(80f, Global.budget[3], 3);
		Global.storyEnd = new[] { 1, 1, 3, 0 };
		global.CalculateBudget();
		Assert.Equal(51.2f, Global.budget[3], 3);
	}
}
