/*
 * Each test drives level 1 through the example's commands, then reads object lines, texts, static
 * fields, time scale and banners from the printouts. Number pulls a text value out of a line so
 * that timer readings can be checked against a range rather than exact digits.
 */
using System.Globalization;
using System.Linq;
using Xunit;

// A level from its start to its complete or fail panel: the bus, pickup, timer, fuel, drop-off and panels.
public class LevelTests {
	/// <summary>
	/// The value after "text=" is parsed in invariant culture, so "text=49.90" gives 49.9; a null
	/// line throws.
	/// </summary>
	static float Number (string line) {
		return float.Parse (line.Split ("text=")[1], CultureInfo.InvariantCulture);
	}

	[Fact]
	public void BusIsPlacedAndGearsSwap () {
		string[] s = Game.Shows (Game.Level1, "show", "click Carhandle.Accelarator", "show", "click Carhandle.Reverse", "show");
		// Car1(Clone) stands where Build puts "cube", at x = −3, and selectCar=1 comes from the
		// statics line.
		Assert.Contains ("Car1(Clone) tag=Gari at (-3.00, 0.00, 0.00)", s[0]);
		Assert.Contains ("selectCar=1", s[0]);
		// Shows 0 and 2, before any click and after Reverse, have the drive controls up; show 1,
		// after Accelarator, has only the reverse ones.
		foreach (int i in new[] { 0, 2 }) {
			Assert.NotNull (Game.Line (s[i], "GearDrive"));
			Assert.NotNull (Game.Line (s[i], "AccPadal"));
			Assert.Null (Game.Line (s[i], "GearReverse"));
			Assert.Null (Game.Line (s[i], "ReversePadal"));
		}
		Assert.NotNull (Game.Line (s[1], "GearReverse"));
		Assert.NotNull (Game.Line (s[1], "ReversePadal"));
		Assert.Null (Game.Line (s[1], "GearDrive"));
		Assert.Null (Game.Line (s[1], "AccPadal"));
	}

	[Fact]
	public void PickupTakesThePassengersAndStartsTheTimer () {
		string[] s = Game.Shows (Game.Level1, "touch Gari passPick", "wait 1", "show", "wait 13.1", "show");
		Assert.DoesNotContain ("at (0.00, 0.00, 6.00)", Game.Line (s[0], "person1"));
		Assert.Contains ("rigidbody=frozen", Game.Line (s[0], "Car1(Clone)"));
		Assert.Contains ("animator=on", Game.Line (s[0], "CarDoor"));
		Assert.NotNull (Game.Line (s[0], "AnimiCam"));
		Assert.Null (Game.Line (s[0], "MainCamera"));
		for (int i = 1; i <= 3; i++)
			Assert.Null (Game.Line (s[1], "person" + i));
		Assert.Contains ("rigidbody=free", Game.Line (s[1], "Car1(Clone)"));
		Assert.NotNull (Game.Line (s[1], "cube7"));
		Assert.NotNull (Game.Line (s[1], "MainCamera"));
		// The timer reads 50.00 until the pickup has run (see the next test), so this range leaves
		// room for the fraction of a second counted before the show.
		Assert.InRange (Number (Game.Line (s[1], "timeText")), 49.8f, 49.95f);
	}

	[Fact]
	public void TimerRunsOutIntoTheFailPanel () {
		// After the pickup, 10 s leaves about 40. The next 41 s overrun what remains, yet the
		// timer shows 0.00, not a negative, with the fail panel up and time stopped.
		string[] s = Game.Shows (Game.Level1, "wait 2", "show", Game.Pickup, "wait 10", "show", "wait 41", "show");
		Assert.Contains ("text=50.00", Game.Line (s[0], "timeText"));
		Assert.InRange (Number (Game.Line (s[1], "timeText")), 39.8f, 40f);
		Assert.Null (Game.Line (s[1], "failPanel"));
		Assert.Contains ("text=0.00", Game.Line (s[2], "timeText"));
		Assert.NotNull (Game.Line (s[2], "failPanel"));
		Assert.Contains ("timeScale=0 ", s[2]);
	}

	[Fact]
	public void FuelIsUsedWhileHeldAndTheVideoRefillsIt () {
		// Holding decreaseFuel for 20 s takes 100 % to 98 %, one percent per 10 s, and stopping
		// holds it there. UpArrow held for 10 s costs one more, and 980 s drains the remaining 97
		// % with 10 s to spare.
		string[] s = Game.Shows (Game.Level1, "click fuelEvent.decreaseFuel", "wait 20", "click fuelEvent.stopFuelDecrement", "wait 10", "show",
			"key down UpArrow", "wait 10", "key up UpArrow", "wait 10", "show",
			"click fuelEvent.decreaseFuel", "wait 980", "show", "click GamePlayPanelScript.startTheVideo", "wait 0.1", "show");
		Assert.Contains ("text=98%", Game.Line (s[0], "ratiotext"));
		Assert.Contains ("text=97%", Game.Line (s[1], "ratiotext"));
		Assert.Null (Game.Line (s[1], "VideoButton"));
		Assert.Contains ("text=0%", Game.Line (s[2], "ratiotext"));
		Assert.Contains ("rigidbody=frozen", Game.Line (s[2], "Car1(Clone)"));
		Assert.NotNull (Game.Line (s[2], "VideoButton"));
		Assert.Contains ("text=50%", Game.Line (s[3], "ratiotext"));
		Assert.Contains ("rigidbody=free", Game.Line (s[3], "Car1(Clone)"));
		Assert.Null (Game.Line (s[3], "VideoButton"));
	}

	// Points come from completing level 1 once; the station then sells 50 %, 10 % by default, and refuses what is too dear.
	[Fact]
	public void FuelStationSellsFuelForPoints () {
		// Trace: with 0 points at first, the station shows notEnoughtCash, and completing level 1
		// brings 100. 600 s of fuel use leaves 40 %, and buying 50 % gives 90 % and 50 points.
		// Buying 10 % then gives 100 % and 40 points, and 50 % again costs more than the 40 left.
		string[] s = Game.Shows (Game.Level1, "touch Gari FuelStation", "wait 0.1", "show", "click GamePlayPanelScript.FuelCross", "wait 0.1",
			Game.Pickup, "touch Gari PassDrop", "wait 7.1", "click GamePlayPanelScript.next", "wait 0.1", "click LevelSelection.Level1", "wait 3.2",
			"click fuelEvent.decreaseFuel", "wait 600", "click fuelEvent.stopFuelDecrement",
			"touch Gari FuelStation", "wait 0.1", "click GamePlayPanelScript.Fuel10", "click GamePlayPanelScript.Fuel20", "show",
			"click GamePlayPanelScript.FuelSelect", "wait 0.1", "show",
			"touch Gari FuelStation", "wait 0.1", "click GamePlayPanelScript.FuelSelect", "wait 0.1", "show",
			"touch Gari FuelStation", "wait 0.1", "click GamePlayPanelScript.Fuel10", "click GamePlayPanelScript.Fuel20", "show",
			"click GamePlayPanelScript.FuelCross", "show");
		Assert.NotNull (Game.Line (s[0], "FuelPanel"));
		Assert.NotNull (Game.Line (s[0], "notEnoughtCash"));
		Assert.Null (Game.Line (s[0], "Arrow"));
		Assert.NotNull (Game.Line (s[1], "fillFuel50"));
		Assert.Null (Game.Line (s[1], "notEnoughtCash"));
		Assert.Contains ("text=40%", Game.Line (s[1], "ratiotext"));
		Assert.Contains ("text=90%", Game.Line (s[2], "ratiotext"));
		Assert.Contains ("Totalpoints=50", s[2]);
		Assert.Null (Game.Line (s[2], "FuelPanel"));
		Assert.Contains ("text=100%", Game.Line (s[3], "ratiotext"));
		Assert.Contains ("Totalpoints=40", s[3]);
		Assert.NotNull (Game.Line (s[4], "notEnoughtCash"));
		Assert.Null (Game.Line (s[5], "FuelPanel"));
		Assert.Null (Game.Line (s[5], "notEnoughtCash"));
	}

	[Fact]
	public void DropOffCompletesTheLevelAndUnlocksTheNext () {
		// Right after drop-off the score and unlock are in place and Person1Prefab's clone is at x
		// = 4. After 7 s it has reached cube7's spot at (8, 0, 10), the complete panel is up and
		// time stops. Touching cube7 then removes all three clones.
		string[] s = Game.Shows (Game.Level1, Game.Pickup, "touch Gari PassDrop", "wait 0.1", "show", "wait 7", "show",
			"touch banda1 cube7", "touch banda2 cube7", "touch banda3 cube7", "wait 0.1", "show", "click GamePlayPanelScript.next", "wait 0.1", "show");
		Assert.Contains ("Totalpoints=100 UnlockLevel2=2", s[0]);
		Assert.NotNull (Game.Line (s[0], "Wintext"));
		Assert.Contains ("text=100", Game.Line (s[0], "PrizeText"));
		Assert.NotNull (Game.Line (s[0], "DropCamera2"));
		Assert.Contains ("Person1Prefab(Clone) tag=banda1 at (4.00, 0.00, 0.00)", s[0]);
		Assert.Null (Game.Line (s[0], "completePanel"));
		Assert.Contains ("Person1Prefab(Clone) tag=banda1 at (8.00, 0.00, 10.00)", s[1]);
		Assert.NotNull (Game.Line (s[1], "Person2Prefab(Clone)"));
		Assert.NotNull (Game.Line (s[1], "FemalePrefab(Clone)"));
		Assert.NotNull (Game.Line (s[1], "completePanel"));
		Assert.Contains ("timeScale=0 ", s[1]);
		Assert.DoesNotContain ("(Clone) tag=banda", s[2]);
		// next leads to Level Selection, where level 2's lock is gone and level 3's remains.
		Assert.StartsWith ("Level Selection\n", s[3]);
		Assert.Null (Game.Line (s[3], "Lock2"));
		Assert.NotNull (Game.Line (s[3], "Lock3"));
	}

	[Fact]
	public void DropOffBeforePickupDoesNothing () {
		string[] s = Game.Shows (Game.Level1, "touch Gari PassDrop", "wait 8", "show");
		// Without the pickup, the drop-off trigger neither scores nor opens any panel.
		Assert.DoesNotContain ("Totalpoints", s[0]);
		Assert.Null (Game.Line (s[0], "Wintext"));
		Assert.Null (Game.Line (s[0], "completePanel"));
	}

	[Fact]
	public void CrashOpensTheFailPanelAndRestartReloads () {
		// Restart rebuilds OffRoad 1 with its passengers back and time running; home from a second
		// crash returns to the menu, also with timeScale 1.
		string[] s = Game.Shows (Game.Level1, Game.Pickup, "touch Gari GameOverCube", "wait 0.1", "show", "click GamePlayPanelScript.Restart", "wait 0.1", "show",
			"touch Gari GameOverCube", "wait 0.1", "click GamePlayPanelScript.home", "wait 0.1", "show");
		Assert.NotNull (Game.Line (s[0], "failPanel"));
		Assert.Contains ("timeScale=0 ", s[0]);
		Assert.StartsWith ("OffRoad 1\n", s[1]);
		Assert.NotNull (Game.Line (s[1], "person1"));
		Assert.Null (Game.Line (s[1], "failPanel"));
		Assert.Contains ("timeScale=1 ", s[1]);
		Assert.StartsWith ("MainMenu\n", s[2]);
		Assert.Contains ("timeScale=1 ", s[2]);
	}

	[Fact]
	public void PauseStopsTimeUntilResume () {
		// Pause plays the panel's Animator and stops time. Settings opens and closes its own panel
		// over it, and resume closes the pause panel and restores timeScale 1.
		string[] s = Game.Shows (Game.Level1, "click Carhandle.pauseBtton", "wait 0.1", "show", "click GamePlayPanelScript.settings", "show",
			"click GamePlayPanelScript.settingCross", "show", "click GamePlayPanelScript.resume", "wait 0.1", "show");
		Assert.Contains ("animator=on", Game.Line (s[0], "pausePanel"));
		Assert.Contains ("timeScale=0 ", s[0]);
		Assert.NotNull (Game.Line (s[1], "settingPanel"));
		Assert.Null (Game.Line (s[2], "settingPanel"));
		Assert.Null (Game.Line (s[3], "pausePanel"));
		Assert.Contains ("timeScale=1 ", s[3]);
	}

	[Fact]
	public void AdsAreShownAndRemovedByName () {
		// The first 7 s run the menu's timed sequence before the level starts; the interstitials
		// are checked in the order they print over the whole run.
		string output = Game.Run ("wait 7", Game.Level1, "click Carhandle.pauseBtton", "wait 0.1", "show", "click GamePlayPanelScript.Restart", "wait 0.1",
			"touch Gari GameOverCube", "wait 0.1", "show", "click GamePlayPanelScript.home", "wait 0.1", "show");
		string[] ads = output.Split ('\n').Where (l => l.StartsWith ("ad: ")).ToArray ();
		Assert.Equal (new[] { "ad: AdMob interstitial", "ad: AdMob interstitial", "ad: Unity Ads interstitial", "ad: Heyzap interstitial",
			"ad: AdMob interstitial", "ad: AdMob interstitial" }, ads);
		// Splitting on "scene: " leaves the text before the first show at index 0, so the three
		// shows are at 1, 2 and 3.
		string[] s = output.Split ("scene: ");
		Assert.Contains ("banners: pause pause1\n", s[1]);
		Assert.Contains ("banners: Fail Fail1\n", s[2]);
		Assert.Contains ("banners: loading\n", s[3]);
	}
}
