using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
	static int Visible(string parent)
	{
		int n = 0;
		foreach (Transform t in GameObject.Find(parent).transform.children) if (t.gameObject.GetComponent<MeshRenderer>().enabled) n++;
		return n;
	}

	// Buy and sell tools and fuel; models, sliders and budget follow; space starts with what was bought.
	[Fact]
	public void ShopBuysSellsAndStarts()
	{
		ToShop();
		var shop = Find<Shop>("Shop");
		Keys("30 right");
		Assert.Equal(70, Global.yourBudget);
		Assert.Equal(6, shop.proSlider.value);
		Assert.Equal(3, Visible("Ad_Projectiles"));
		Assert.Equal("Scanner 3 0", Find<Scanner_Script>("Ad_Scanners").mf.mesh.name);
		Keys("1", "5 left");
		Assert.Equal(75, Global.yourBudget);
		Assert.Equal(5, shop.proSlider.value);
		Assert.Contains("sound: Menu Move", Keys("1", "down"));
		Assert.Contains("text: Budget = Budget: $3 million", Keys("80 right"));
		Assert.Equal(36, shop.fueSlider.value);
		Assert.Equal(8, Visible("Ad_Tanks"));
		Keys("1", "up", "right");
		Assert.Equal(0.8f, Find<GlobalSound>("Global").shopBuy.pitch);
		Assert.Equal(3, Global.yourBudget);
		Assert.Contains("hidden: Shop", Keys("1", "space"));
		Assert.Equal(3, Global.projectiles);
		Assert.Equal(2, Global.scanners);
		Assert.Equal(540, Global.fuel);
		Assert.Equal(540, Find<Slider>("Fuel Slider").value);
		Assert.Equal(3, Find<Slider>("Probes").value);
		Assert.Equal("wait", Global.state);
	}

	// The countdown leads to play, the camera pans, the scanner overlay shows and beeps, the clock runs.
	[Fact]
	public void LaunchCountsDownToPlay()
	{
		ToShop();
		Keys("30 right", "1", "down", "60 right", "1", "space");
		Assert.Equal("wait", Global.state);
		Keys("119");
		Assert.Equal("wait", Global.state);
		Keys("1");
		Assert.Equal("play", Global.state);
		Assert.Equal(GameObject.Find("Play Position").transform.position, GameObject.Find("Main Camera").transform.position);
		var overlay = Find<SpriteRenderer>("Scanner Overlay");
		Assert.True(overlay.enabled);
		Assert.Equal("Scanners 3", overlay.sprite.name);
		// A clock over 70 seconds shows two digits of seconds.
		Global.secondsLeft = 75;
		Keys("1");
		Assert.StartsWith("01:15.", TextOf("Clock"));
		Global.secondsLeft = 60;
		var flying = Keys("60");
		Assert.Contains("sound: Scanner Beep", flying);
		Assert.Equal(59, Global.secondsLeft);
		Assert.StartsWith("00:59.", TextOf("Clock"));
	}

	// Thrust within the cap burns fuel, the alert shows when it is gone, a pickup refills, a border glows.
	[Fact]
	public void FlightBurnsFuelAndRefills()
	{
		ToShop();
		Keys("down", "right", "2", "right", "1", "space", "120");
		QuietField();
		var rb = Probe.GetComponent<Rigidbody>();
		var thrust = Keys("30 right");
		Assert.Contains("sound: Thruster Attack", thrust);
		Assert.Contains("sound: Thruster Sustain", thrust);
		Assert.Equal(8f, rb.velocity.x);
		Assert.Equal(Global.fuel, Find<Slider>("Fuel Slider").value);
		Assert.True(Global.fuel > 0 && Global.fuel < 10);
		Keys("10 left");
		Assert.Equal(0, Global.fuel);
		Assert.Equal(0.8f, Find<Text>("Fuel Alert").color.a);
		Spawn(Field.fuel, Probe.transform.position.x + 0.7f, 3);
		var pickup = Keys("20");
		Assert.Equal(60, Global.fuel);
		Assert.Equal(0f, Find<Text>("Fuel Alert").color.a);
		Assert.Contains("sound: Sputnik Fuel", pickup);
		var glow = GameObject.Find("Border Right").GetComponent<MeshRenderer>().material;
		Assert.Equal(0f, glow.GetColor("_TintColor").a);
		Keys("80");
		Assert.InRange(glow.GetColor("_TintColor").a, 0.01f, 1f);
	}

	// Passing a scan asteroid in range counts data, pays with the popup, clears it and plays its sound.
	[Fact]
	public void PassingAScanAsteroidScansIt()
	{
		ToPlay();
		QuietField();
		var scan = Spawn(Field.asteroidScan, Probe.transform.position.x + 3, 10);
		var pass = Keys("40");
		Assert.Equal(1, Global.dataCollected);
		Assert.Equal(2, Global.money);
		Assert.Contains("sound: Scan Asteroid", pass);
		Assert.Contains("text: Money Popup = $2 million", pass);
		Assert.Contains("text: Data = 1/12", pass);
		Assert.Equal("Cleared", scan.transform.children[0].gameObject.GetComponent<MeshRenderer>().material.name);
		Assert.Equal("play", Global.state);

		// With the field held still, flying out of a scanned asteroid's range and back does not scan it again.
		Satelite.vspeed = 0;
		Spawn(Field.asteroidScan, Probe.transform.position.x + 4, 0);
		Keys("40 left", "80 right");
		Assert.Equal(2, Global.dataCollected);
		Assert.Equal(4, Global.money);
	}

	// Space fires; a missile destroys debris with an explosion and noise; interesting debris leaves a core that pays.
	[Fact]
	public void MissilesDestroyDebrisAndFreeDataCores()
	{
		ToPlay();
		QuietField();
		float x = Probe.transform.position.x;
		var debris = Spawn(Field.debris, x, 30);
		var fire = Keys("space");
		Assert.Contains("sound: Launch", fire);
		Assert.Equal(2, Global.projectiles);
		Assert.Equal(2, Find<Slider>("Probes").value);
		Assert.Equal(2, Visible("Ad_Projectiles"));
		Keys("45");
		Assert.False(debris.live);
		Assert.Null(GameObject.Find("Missile"));
		Assert.NotNull(GameObject.Find("Explosion"));
		Assert.NotNull(GameObject.Find("Explosion Part"));
		Assert.True(Find<Image>("Noise").color.a > 0);

		var interesting = Spawn(Field.interestingDebris, x, 30);
		Keys("space", "36");
		Assert.False(interesting.live);
		Assert.NotNull(GameObject.Find("Data Core"));
		var core = Keys("65");
		Assert.Equal(1, Global.dataCollected);
		Assert.Equal(5, Global.money);
		Assert.Contains("sound: Sputnik Fuel", core);
		Assert.Contains(core, line => line.StartsWith("sound: Grain"));
		Assert.Null(GameObject.Find("Data Core"));

		// A core far ahead in line with the probe only scrolls in; it is not pulled from afar.
		var far = Spawn(Field.interestingDebris.GetComponent<Debris_Scan>().data, x + 1, 30);
		Keys("1");
		Assert.Equal(x + 1, far.transform.position.x);
		Assert.Equal(29.7f, far.transform.position.z, 3);
	}

	// Scan asteroids with fuel, debris, interesting debris, the special parts and background debris come in
	// and are removed behind the probe.
	[Fact]
	public void GeneratorFillsTheFieldAndClearsIt()
	{
		ToPlay();
		Probe.GetComponent<Collider>().enabled = false;
		Field.specialsLevel = new Vector2(3, 4);
		var seen = new HashSet<string>();
		var printed = new List<string>();
		float lowest = 0;
		while (Global.secondsLeft > 5)
		{
			int flare = Field.solarFlare.emitted;
			printed.AddRange(Keys("10"));
			Assert.InRange(Field.solarFlare.emitted - flare, 0, 5000);
			foreach (GameObject go in Engine.objects)
			{
				seen.Add(go.name);
				if (go.GetComponent<Movement>() != null) lowest = System.Math.Min(lowest, go.transform.position.z);
			}
		}
		Assert.Subset(seen, new HashSet<string> { "Scan Asteroid", "Fuel Tank", "Debris", "Interesting Debris", "Background Debris" });
		Assert.Contains("text: Alert = ALERT: CHAOS DRIFT", printed);
		Assert.Contains("sound: Alarm", printed);
		Assert.Contains("sound: Solar Flare", printed);
		Assert.True(Field.solarFlare.emitted > 0);
		Assert.True(lowest >= -40.5f);
		Keys("600");
		Assert.Null(GameObject.Find("Debris"));
		Assert.Null(GameObject.Find("Background Debris"));
	}

	// Tool steps split into ammo (ceil) and scanners (floor); the slider's maximum stops buying without a sound.
	[Fact]
	public void ShopSplitsToolsAndStopsAtTheMaximum()
	{
		ToShop();
		Keys("45 right");
		Assert.Equal(9, Find<Shop>("Shop").proSlider.value);
		Assert.Equal(55, Global.yourBudget);
		Assert.Equal(5, Visible("Ad_Projectiles"));
		Assert.True(GameObject.Find("Scanner Left").activeSelf);
		Assert.DoesNotContain("sound: Shop Buy", Keys("10 right"));
		Assert.Equal(55, Global.yourBudget);
		Keys("1", "45 left");
		Assert.Equal(0, Find<Shop>("Shop").proSlider.value);
		Keys("1", "right");
		Assert.Equal(1, Visible("Ad_Projectiles"));
		Assert.Null(Find<Scanner_Script>("Ad_Scanners").mf.mesh);
	}

	// The scan range grows with the scanners: an asteroid 4.5 to the side is missed with one, scanned with four.
	[Theory]
	[InlineData(1, 0)]
	[InlineData(4, 1)]
	public void ScanRangeFollowsScanners(int scanners, int data)
	{
		ToPlay();
		QuietField();
		Global.scanners = scanners;
		Spawn(Field.asteroidScan, Probe.transform.position.x + 4.5f, 10);
		Keys("40");
		Assert.Equal(data, Global.dataCollected);
	}

	// Tank models: a cube for every 3 fuel steps up to 12, then cylinders, doubled from 27.
	[Fact]
	public void TankModelsFollowTheFuel()
	{
		ToShop();
		var tanks = Find<DamageTanks>("Ad_Tanks");
		tanks.NewTank(2);
		Assert.Equal(0, Visible("Ad_Tanks"));
		tanks.NewTank(9);
		Assert.Equal(3, Visible("Ad_Tanks"));
		tanks.NewTank(18);
		Assert.Equal(6, Visible("Ad_Tanks"));
		Assert.Equal("Tank Simple 0", tanks.cylinder[0].GetComponent<MeshFilter>().mesh.name);
		tanks.NewTank(27);
		Assert.Equal("Tank Double 0", tanks.cylinder[0].GetComponent<MeshFilter>().mesh.name);
		Assert.Equal("Tank Simple 0", tanks.cylinder[1].GetComponent<MeshFilter>().mesh.name);
	}
}
