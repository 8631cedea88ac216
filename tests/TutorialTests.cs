using UnityEngine;
using Xunit;

public class TutorialTests : GameTest
{
	void ToTutorial()
	{
		ToMenu(false);
		Assert.Contains("scene: Tutorial", Keys("space"));
		Assert.True(Global.tutorial);
	}

	// The pop-ups come in order in slow motion, with the scan and data retries; the last key marks the
	// tutorial played, saves and opens mission 1 in the menu.
	[Fact]
	public void TutorialRunsThroughToTheMenu()
	{
		ToTutorial();
		Assert.Contains("shown: Tutorial 1", Keys("100"));
		Assert.Equal(0.1f, Time.timeScale);
		Assert.Equal("pause", Global.state);
		Keys("space");
		Assert.Equal(1, Time.timeScale);
		var fuel = Keys("200");
		Assert.Contains("shown: Tutorial 2", fuel);
		Assert.Contains("shown: Fuel HUD", fuel);
		Assert.Contains("shown: Tutorial 4", Keys("space", "300"));
		Assert.Contains("text: Scanning Title = YOU'RE TOO FAR AWAY", Keys("space", "300"));
		var scan = Keys("30", "space", "10 right", "9 left", "300");
		Assert.Contains("sound: Scan Asteroid", scan);
		Assert.Contains("shown: Tutorial 5", scan);
		Assert.Equal(5, Global.projectiles);
		Assert.Contains("shown: Tutorial 6", Keys("30", "space", "200"));
		Assert.Contains("text: Data Title = YOU MISSED THE ASTEROID", Keys("30", "space", "300"));
		var data = Keys("30", "space", "20 left", "20 right", "1", "space", "300");
		Assert.Contains("shown: Tutorial 7", data);
		Assert.Equal(2, Global.dataCollected);
		var end = Keys("30", "space");
		Assert.Contains("log: saved", end);
		Assert.Contains("scene: Menu", end);
		Assert.True(Global.tutorialPlayed);
		Assert.Equal(1, PlayerPrefs.GetInt("Tutorial Played"));
		Keys("1", "down");
		Assert.Equal("ACTUAL MISSION", TextOf("Info"));
	}

	// Shooting the interesting debris but leaving its core brings the other retry message.
	[Fact]
	public void LeftCoreBringsItsRetry()
	{
		ToTutorial();
		Keys("100", "space", "200", "space", "300", "space", "10 right", "9 left", "300");
		Assert.Contains("shown: Tutorial 6", Keys("30", "space", "200"));
		var retry = Keys("30", "space", "20 left", "20 right", "1", "space", "40 right", "250");
		Assert.Contains("log: destroyed", retry);
		Assert.Contains("text: Data Title = CORE NOT COLLECTED", retry);
		Assert.Equal(1, Global.dataCollected);
	}

	// Game over and pause in the tutorial restart it with its own fuel and ammo.
	[Fact]
	public void RestartKeepsTheTutorialsFuelAndAmmo()
	{
		ToTutorial();
		Keys("100", "space", "escape");
		Keys("1", "down", "1");
		Assert.Contains("scene: Tutorial", Keys("return"));
		Assert.True(Global.tutorial);
		Assert.Equal(2080f, Global.fuel);
		Assert.Equal(9, Global.projectiles);
		Assert.Equal("play", Global.state);

		Keys("100", "space");
		var gene = Find<GeneratorTutorial>("Generator");
		Spawn(gene.asteroidScanTutorial, Probe.transform.position.x, 10);
		Assert.Contains("shown: Game Over", Keys("40"));
		Assert.Contains("scene: Tutorial", Keys("return"));
		Assert.True(Global.tutorial);
		Assert.Equal(2080f, Global.fuel);
		Assert.Equal(9, Global.projectiles);
	}
}
