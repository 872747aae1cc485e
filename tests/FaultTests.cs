/*
 * Each test runs the example afresh and enters level 1 with Game.Level1. It then replays touches
 * and waits and checks object lines and static fields in what show prints.
 */
using Xunit;

// The passengers' walk into and out of the bus: who waits, who walks where, and where each one gets off.
public class FaultTests {
	[Fact]
	public void WaitingPeopleStandStillUntilTheSecondReachesTheTrigger () {
		string[] s = Game.Shows (Game.Level1, "show", "touch Gari personMove", "wait 3", "show", "touch banda2 personMove", "wait 3", "show");
		for (int i = 1; i <= 3; i++)
			Assert.Contains ("animation=off", Game.Line (s[0], "person" + i));
		Assert.Contains ("personMove.twoPersonMove=False", s[1]);
		// Build puts person3 at x = 3 − 1 = 2, z = 6, so this line says it has not yet moved.
		Assert.Contains ("at (2.00, 0.00, 6.00)", Game.Line (s[1], "person3"));
		Assert.Contains ("personMove.twoPersonMove=True", s[2]);
		Assert.DoesNotContain ("at (2.00, 0.00, 6.00)", Game.Line (s[2], "person3"));
	}

	[Fact]
	public void SecondPersonWalksOnToCube4 () {
		string[] s = Game.Shows (Game.Level1, "touch Gari passPick", "wait 1", "touch banda1 Gari", "touch banda2 personMove", "wait 2.6",
			"touch banda2 Gari", "touch banda3 Gari", "touch banda3 Gari", "touch banda2 Gari", "touch banda2 Gari", "touch banda2 Gari", "wait 5", "show");
		Assert.Contains ("at (8.00, 0.00, 0.00)", Game.Line (s[0], "person2"));
	}

	[Fact]
	public void ThirdPassengerGetsOffAtCube4 () {
		string[] s = Game.Shows (Game.Level1, Game.Pickup, "touch Gari PassDrop", "wait 5.1", "show");
		// cube4 sits at x = 2 × 4 = 8, so the third passenger's prefab clone has walked to it.
		Assert.Contains ("FemalePrefab(Clone) tag=banda3 at (8.00, ", s[0]);
	}
}
