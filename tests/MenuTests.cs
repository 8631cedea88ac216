/*
 * Checks the main menu, mission briefings, replay dialog and hidden reset by typing key lines as
 * the console start does, then reading texts, sounds and Global's fields. Several tests run one
 * frame after Boot and then seed Global with Results before EnterMenu, so the menu builds its info
 * texts from those values. Lines of "1" between keys give a frame in which no key is held, which
 * separates one press from the next.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	/// <summary>
	/// With levelLast 2, entries 0 and 1 describe missions 1 and 2, which then list as finished;
	/// mission 3 shows as actual and mission 4 as locked.
	/// </summary>
	static void Results(int levelLast, int[] story)
	{
		Global.levelLast = levelLast;
		Global.collectedEnd = new[] { 5, 8, 0, 0 };
		Global.moneyEnd = new[] { 10f, 4f, 0f, 0f };
		Global.damageEnd = new[] { 0, 1, 2, 0 };
		Global.storyEnd = story;
		Global.budget = new[] { 100f, 88f, 0f, 0f };
	}

	// Up/down move the highlight with the move sound and show the info; a locked mission refuses; quit ends.
	[Fact]
	public void MenuMovesRefusesAndQuits()
	{
		// With the tutorial unplayed, mission 1 stays locked and the menu starts on the tutorial
		// entry.
		ToMenu(false);
		Assert.Equal("HOW TO PLAY", TextOf("Info"));
		var down = Keys("down");
		Assert.Contains("sound: Menu Move", down);
		Assert.Equal("NOT AVAILABLE\nPlay the tutorial first.", TextOf("Info"));
		Assert.Equal(new Color(0.6f, 1f, 1f, 0.8f), Find<UnityEngine.UI.Text>("Mission 1").color);
		Assert.Contains("sound: Menu Not", Keys("1", "space"));
		// w and s move like up and down, so this ends one step below mission 1.
		Keys("1", "s", "1", "w", "1", "s");
		Assert.Equal("NOT AVAILABLE\nPlay previous missions to unlock.", TextOf("Info"));
		Keys("1", "down", "1", "down", "1", "down", "1", "space");
		Assert.True(Engine.quit);
	}

	// The open mission pans to its briefing; back returns; start loads the level with its budget.
	[Fact]
	public void BriefingShowsTheMissionAndStartsIt()
	{
		ToMenu(true);
		// The 100 frames after space let the camera pan end before the briefing is read.
		var pan = Keys("down", "space", "100");
		Assert.Contains("shown: Spotlight 1", pan);
		Assert.Contains("shown: Spotlight 2", pan);
		Assert.True(Find<Canvas>("Mission").enabled);
		Assert.Equal("MISSION 1", TextOf("Title"));
		Assert.Equal("Your budget: $100 million", TextOf("Budget New"));
		// Down then space picks back in the briefing, which pans the camera back to the main menu.
		Assert.Contains("hidden: Spotlight 1", Keys("down", "space", "100"));
		Assert.Equal("mainMenu", Find<CameraMenu>("Main Camera").state);
		Keys("space", "100");
		Assert.Contains("scene: Level_1", Keys("space"));
		Assert.Equal(100, Global.yourBudget);
	}

	// A finished mission asks before replaying; no returns, yes clears its and later results and loads it.
	[Fact]
	public void ReplayDialogResetsLaterResults()
	{
		Boot();
		Keys("1");
		Results(2, new[] { 1, 2, 0, 0 });
		EnterMenu(true);
		// Mission 1 is finished here, so space in its briefing opens the replay dialog instead of
		// loading the level.
		Keys("down", "space", "100", "space");
		Assert.True(GameObject.Find("Reset") != null);
		Assert.Contains("sound: Menu Move", Keys("1", "right"));
		// Left then space answers no, which returns to the briefing's description.
		Keys("1", "left", "1", "space");
		Assert.NotNull(GameObject.Find("Description"));
		// Space reopens the dialog and right moves to yes, which the next line confirms.
		Keys("1", "space", "1", "right", "1");
		Assert.Contains("scene: Level_1", Keys("space"));
		Assert.Equal(0, Global.levelLast);
		Assert.Equal(new[] { 0, 0, 0, 0 }, Global.collectedEnd);
		// Only mission 1's starting budget of 100 survives; later budgets are cleared.
		Assert.Equal(new[] { 100f, 0f, 0f, 0f }, Global.budget);
		Assert.Equal("0|0|0|0", PlayerPrefs.GetString("Story End"));
	}

	// Hold backspace and b, release r: progress reset, saved, program quits; the next menu is new.
	[Fact]
	public void HiddenResetClearsProgressAndQuits()
	{
		Boot();
		Keys("1");
		Results(2, new[] { 1, 2, 0, 0 });
		EnterMenu(true);
		// All three keys are held for one frame, then r alone is released.
		Keys("backspace b r", "backspace b");
		Assert.True(Engine.quit);
		Assert.Equal(0, PlayerPrefs.GetInt("Tutorial Played"));
		Assert.Equal(0, PlayerPrefs.GetInt("Last Level"));
		// The flag is passed on as the reset left it, so the new menu reflects the cleared
		// progress.
		ToMenu(Global.tutorialPlayed);
		Keys("down");
		Assert.Equal("NOT AVAILABLE\nPlay the tutorial first.", TextOf("Info"));
	}

	// Finished missions list their results, the open one is actual, later ones locked.
	[Fact]
	public void InfoTextsFollowTheResults()
	{
		Boot();
		Keys("1");
		Results(2, new[] { 1, 2, 0, 0 });
		EnterMenu(true);
		Keys("down");
		Assert.Equal("MISSION FINISHED\nData collected: 5/12\nBonus get: $10 million\nProbe state: undamaged\nMentionable results: "
			+ "Developed technology for this mission led to advantages of common products.", TextOf("Info"));
		Keys("1", "down");
		Assert.Contains("Probe state: damaged\nMentionable results: Collected data revolutionized", TextOf("Info"));
		Keys("1", "down");
		Assert.Equal("ACTUAL MISSION", TextOf("Info"));
		Keys("1", "down");
		Assert.Equal("NOT AVAILABLE\nPlay previous missions to unlock.", TextOf("Info"));
	}

	// Mission 4 is cancelled on the stories that cancel it, and its briefing offers only back.
	[Theory]
	[InlineData(0, 0, 0, "Our project was cancelled")]
	[InlineData(1, 1, 3, "The conservative party claimed")]
	public void CancelledMissionOffersOnlyBack(int s0, int s1, int s2, string story)
	{
		Boot();
		Keys("1");
		// levelLast 3 makes mission 4 the open one; these stories cancel it.
		Results(3, new[] { s0, s1, s2, 0 });
		EnterMenu(true);
		Keys("down", "1", "down", "1", "down", "1", "down");
		Assert.Equal("CANCELLED\nSelect for further informations.", TextOf("Info"));
		Keys("1", "space", "100");
		Assert.StartsWith(story, TextOf("Story"));
		Assert.Equal(0f, Find<UnityEngine.UI.Text>("Start Mission").color.a);
		Keys("space", "100");
		Assert.Equal("Menu", Scene);
		Assert.Equal("mainMenu", Find<CameraMenu>("Main Camera").state);
	}

	// Each briefing's story and budgets follow the earlier results.
	[Fact]
	public void BriefingStoriesFollowEarlierResults()
	{
		ToMenu(true);
		var mission = Find<missionScript>("Mission");
		Global.budget = new[] { 100f, 88f, 73.6f, 63.7f };
		Global.moneyEnd = new[] { 10f, 4f, 6f, 0f };
		string Story(int level, int s0, int s1, int s2)
		{
			Global.level = level;
			Global.storyEnd = new[] { s0, s1, s2, 0 };
			// UpdateMission is called directly, so the briefing is rebuilt without moving through
			// the menu.
			mission.UpdateMission();
			return TextOf("Story");
		}
		Assert.StartsWith("The government will spend more money for the medical research", Story(1, 1, 0, 0));
		// Original budget 110 is budget[0] 100 plus moneyEnd[0] 10.
		Assert.Equal("Original budget: $110 million", TextOf("Budget Old"));
		Assert.Equal("After budget cuts: $88 million", TextOf("Budget New"));
		Assert.StartsWith("The people demanded", Story(1, 0, 0, 0));
		Assert.StartsWith("Due to terrorist attacks", Story(2, 1, 0, 0));
		Assert.StartsWith("The discovery of the protocell", Story(3, 1, 2, 3));
		// 63.7 is shown rounded to 64.
		Assert.Equal("New budget: $64 million", TextOf("Budget New"));
		Assert.StartsWith("The leading political party", Story(3, 1, 2, 1));
		// 73.6 plus the bonus of 6 gives 79.6, shown as 80.
		Assert.Equal("Original budget: $80 million", TextOf("Budget Old"));
	}
}
