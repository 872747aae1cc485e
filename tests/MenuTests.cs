/*
 * Each test starts the example at the main menu and checks, through show printouts or the raw
 * output, which panels, lights, banners, scenes and values the menu and level-selection buttons
 * produce.
 */
using Xunit;

// The menu, its panels and links, the steering choice, and level selection.
public class MenuTests {
	[Fact]
	public void MainMenuOpensOnItsTimedSequence () {
		// Shows fall at 0.1, 2.1, 4.1, 6.6, 11.4 and 11.6 s from start. The loading panel comes
		// first, then the panels' animators are off, then on, then MainPanel1's is off again. The
		// loading panel is still up at 11.4 s and gone, with the main banner up, by 11.6 s.
		string[] s = Game.Shows ("wait 0.1", "show", "wait 2", "show", "wait 2", "show", "wait 2.5", "show", "wait 4.8", "show", "wait 0.2", "show");
		Assert.NotNull (Game.Line (s[0], "LoadingPanel"));
		Assert.Null (Game.Line (s[0], "MainPanel1"));
		Assert.Contains ("banners: loading\n", s[0]);
		Assert.Contains ("animator=off", Game.Line (s[1], "MainPanel1"));
		Assert.Contains ("animator=off", Game.Line (s[1], "MainPanel2"));
		Assert.Contains ("animator=on", Game.Line (s[2], "MainPanel1"));
		Assert.Contains ("animator=on", Game.Line (s[2], "MainPanel2"));
		Assert.Contains ("animator=off", Game.Line (s[3], "MainPanel1"));
		Assert.NotNull (Game.Line (s[4], "LoadingPanel"));
		Assert.Null (Game.Line (s[5], "LoadingPanel"));
		Assert.Contains ("banners: main\n", s[5]);
	}

	[Fact]
	public void ButtonsLoadTheirScenes () {
		// One run walks through the buttons: play, Back, home and next from level 1, and the car
		// selection button inside the level.
		string[] s = Game.Shows ("click MainMenu.play", "wait 0.1", "show", "click LevelSelection.Back", "wait 0.1", "show",
			Game.Level1, "click GamePlayPanelScript.home", "wait 0.1", "show",
			Game.Level1, "click GamePlayPanelScript.next", "wait 0.1", "show",
			"click LevelSelection.Level1", "wait 3.2", "click GamePlayPanelScript.CarSelection", "wait 0.1", "show");
		Assert.StartsWith ("Level Selection\n", s[0]);
		Assert.Null (Game.Line (s[0], "MainPanel1"));
		Assert.StartsWith ("MainMenu\n", s[1]);
		Assert.Null (Game.Line (s[1], "Lock2"));
		Assert.StartsWith ("MainMenu\n", s[2]);
		Assert.Null (Game.Line (s[2], "Canvas"));
		Assert.StartsWith ("Level Selection\n", s[3]);
		Assert.Null (Game.Line (s[3], "Canvas"));
		Assert.StartsWith ("Car Selection\n", s[4]);
		// Build makes no objects for Car Selection, so no indented object line follows the scene
		// name.
		Assert.DoesNotContain ("\n  ", s[4]);
		// A fresh run leaves the menu after 3 s, before its sequence puts up the main banner.
		string[] menu = Game.Shows ("wait 3", "click MainMenu.CarSelection", "wait 0.1", "show");
		Assert.StartsWith ("Car Selection\n", menu[0]);
		Assert.DoesNotContain ("main", menu[0]);
	}

	[Fact]
	public void SettingsPanelAndSoundButtons () {
		string[] s = Game.Shows ("wait 0.1", "click MainMenu.Setting", "show", "click MainMenuPanel.settingButtonCross", "show",
			"click MainMenuPanel.SettingButn", "click MainMenuPanel.SoundOn", "show", "click MainMenuPanel.SoundOff", "show",
			Game.Level1, "click GamePlayPanelScript.SoundOn", "show", "click GamePlayPanelScript.SoundOff", "show");
		Assert.NotNull (Game.Line (s[0], "settingPanel"));
		Assert.Null (Game.Line (s[1], "settingPanel"));
		Assert.NotNull (Game.Line (s[2], "settingPanel"));
		// i = 2 and 4 pair each SoundOn show with the SoundOff show after it, first in the menu,
		// then in the level.
		for (int i = 2; i < 6; i += 2) {
			Assert.NotNull (Game.Line (s[i], "SoundOffButn"));
			Assert.Null (Game.Line (s[i], "SoundOnButn"));
			Assert.Contains ("volume=0\n", s[i]);
			Assert.NotNull (Game.Line (s[i + 1], "SoundOnButn"));
			Assert.Null (Game.Line (s[i + 1], "SoundOffButn"));
			Assert.Contains ("volume=1\n", s[i + 1]);
		}
	}

	// The mode chosen last in the menu is the one the level uses, and the level's own buttons switch it.
	[Fact]
	public void SteeringModeChosenLastIsUsed () {
		// LeftRight was chosen last in the menu, so the level opens with both pedals and both
		// static flags False; tilt and Steering then set one flag each.
		string[] s = Game.Shows ("wait 0.1", "click MainMenuPanel.Steering", "show", "click MainMenuPanel.tilt", "show", "click MainMenuPanel.LeftRight", "show",
			Game.Level1, "show", "click GamePlayPanelScript.tilt", "wait 0.1", "show", "click GamePlayPanelScript.Steering", "wait 0.1", "show");
		Assert.NotNull (Game.Line (s[0], "SteeringLight"));
		Assert.Null (Game.Line (s[0], "leftRightLight"));
		Assert.NotNull (Game.Line (s[1], "TiltLight"));
		Assert.Null (Game.Line (s[1], "SteeringLight"));
		Assert.NotNull (Game.Line (s[2], "leftRightLight"));
		Assert.Null (Game.Line (s[2], "TiltLight"));
		Assert.NotNull (Game.Line (s[3], "leftPadel"));
		Assert.NotNull (Game.Line (s[3], "rightPadel"));
		Assert.Contains ("GamePlayPanelScript.SteeringUse=False GamePlayPanelScript.tiltuse=False", s[3]);
		Assert.Null (Game.Line (s[4], "leftPadel"));
		Assert.Contains ("GamePlayPanelScript.SteeringUse=False GamePlayPanelScript.tiltuse=True", s[4]);
		Assert.Null (Game.Line (s[5], "rightPadel"));
		Assert.Contains ("GamePlayPanelScript.SteeringUse=True GamePlayPanelScript.tiltuse=False", s[5]);
	}

	[Fact]
	public void LinksOpenTheStoreAndExitQuits () {
		string output = Game.Run ("wait 0.1", "click MainMenuPanel.Likebutn", "click MainMenuPanel.OpenPage", Game.Level1, "click GamePlayPanelScript.Like",
			"click GamePlayPanelScript.home", "wait 0.1", "click MainMenuPanel.Exit", "show");
		// The menu's two links and the level's Like each print one open URL line. Exit's quit line
		// comes last because the loop stops before reading the final show.
		Assert.Contains ("open URL: https://play.google.com/store/apps/details?id=com.example.driving.bus.hill.simulator.apps\n", output);
		Assert.Contains ("open URL: https://play.google.com/store/apps/developer?id=Sample+Studio+Games\n", output);
		Assert.Contains ("open URL: https://play.google.com/store/apps/details?id=com.example.offroaddriving\n", output);
		Assert.EndsWith ("quit\n", output);
	}

	[Fact]
	public void LevelButtonLoadsItsLevelAfterTheLoadingPanel () {
		// After the level button, the loading panel is up at 1 s, the scene is still Level
		// Selection at 2.8 s, and OffRoad 3 is loaded by 3.2 s.
		string[] s = Game.Shows ("click MainMenu.play", "wait 0.1", "show", "click LevelSelection.Level3", "wait 1", "show", "wait 1.8", "show", "wait 0.4", "show");
		for (int i = 2; i <= 10; i++)
			Assert.NotNull (Game.Line (s[0], "Lock" + i));
		Assert.Null (Game.Line (s[0], "LoadingPanel"));
		Assert.NotNull (Game.Line (s[1], "LoadingPanel"));
		Assert.Contains ("banners: LoadingLS1 LoadingLS2 loadingB\n", s[1]);
		Assert.StartsWith ("Level Selection\n", s[2]);
		Assert.StartsWith ("OffRoad 3\n", s[3]);
		// Level 3 gives LevelNumber 2, 400 points and 55 s, which the timer shows before the
		// pickup.
		Assert.Contains ("LevelNumber=2 levelPoints=400", s[3]);
		Assert.Contains ("LevelSelection.timeGiven=55", s[3]);
		Assert.Contains ("text=55.00", Game.Line (s[3], "timeText"));
		Assert.Contains ("banners: game\n", s[3]);
	}
}
