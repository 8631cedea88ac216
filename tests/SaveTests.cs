/*
 * Saves a set of level, tutorial and per-mission result values through the Global component,
 * resets some of them, boots again and checks that every value comes back unchanged.
 */
using Xunit;

public class SaveTests : GameTest
{
	// Every saved value comes back in the next run.
	[Fact]
	public void SavedResultsAreLoadedByTheNextRun()
	{
		Boot();
		Global.level = 2; Global.levelLast = 3; Global.tutorialPlayed = true;
		Global.moneyEnd = new[] { 12f, 7.5f, 3f, 0f }; Global.collectedEnd = new[] { 5, 6, 7, 0 };
		Global.damageEnd = new[] { 0, 1, 2, 0 }; Global.storyEnd = new[] { 1, 2, 3, 0 };
		Global.deaths = new[] { 1, 0, 2, 0 }; Global.budget = new[] { 100f, 89.6f, 77.5f, 0f };
		UnityEngine.GameObject.Find("Global").GetComponent<Global>().SaveState();
		// Resetting these before the reboot means their asserts can pass only if the load restores
		// them.
		Global.level = 0; Global.levelLast = 0; Global.tutorialPlayed = false;
		Global.moneyEnd = null; Global.budget = null;

		// After the reboot and one key step, the log must say "loaded", showing the existing save
		// was read.
		Assert.Contains("log: loaded", Join(Boot(), Keys("1")));
		Assert.Equal(2, Global.level);
		Assert.Equal(3, Global.levelLast);
		Assert.True(Global.tutorialPlayed);
		Assert.Equal(new[] { 12f, 7.5f, 3f, 0f }, Global.moneyEnd);
		Assert.Equal(new[] { 5, 6, 7, 0 }, Global.collectedEnd);
		Assert.Equal(new[] { 0, 1, 2, 0 }, Global.damageEnd);
		Assert.Equal(new[] { 1, 2, 3, 0 }, Global.storyEnd);
		Assert.Equal(new[] { 1, 0, 2, 0 }, Global.deaths);
		Assert.Equal(new[] { 100f, 89.6f, 77.5f, 0f }, Global.budget);
	}
}
