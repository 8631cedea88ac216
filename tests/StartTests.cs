using UnityEngine;
using Xunit;

public class StartTests : GameTest
{
	// The first start creates the save, space pans to the menu, a later start loads the save.
	[Fact]
	public void SpaceOnTheStartScreenLoadsTheMenu()
	{
		var first = Join(Boot(), Keys("1"));
		Assert.Contains("log: saved", first);
		Assert.Contains("sound: Background Menu", first);
		Assert.True(PlayerPrefs.HasKey("Actual Level"));

		var pan = Keys("space");
		Assert.Contains("sound: Camera Pan", pan);
		Assert.Contains("sound: Menu Select", pan);
		Keys("60");
		Assert.Equal("Start", Scene);
		Assert.Contains("scene: Menu", Keys("70"));

		var second = Join(Boot(), Keys("1"));
		Assert.Contains("log: loaded", second);
		Assert.DoesNotContain("log: saved", second);
	}

	// Space on the end screen pans and loads the menu.
	[Fact]
	public void SpaceOnTheEndScreenLoadsTheMenu()
	{
		Boot();
		Keys("1");
		Application.LoadLevel("End");
		Assert.Contains("scene: End", Keys("1"));
		Assert.Contains("sound: Camera Pan", Keys("space"));
		Assert.Contains("scene: Menu", Keys("130"));
	}
}
