/*
 * Tests drive each lap-timer component through a simulated race and check the lap times, GUI flags
 * and scene load it produces. The constructor sets the shared static lap count to 2 and builds a
 * camera, a car tagged "Player" with a "Vuelta" animation, and an untagged rival box. Each test
 * adds its timer and runs Start through StartsReversedAndTimes. It then advances the clock and
 * fires trigger events by car, and checks the timer's fields and the saved "recordtime" before the
 * level loads after a delay.
 */
using UnityEngine;
using Xunit;

/// <summary>The four circuits, each from Start through its laps to the scene it loads.</summary>
public class RaceTests : Scene
{
	/// <summary>
	/// The player sits at the origin; the rival is untagged and sits at x = 5.
	/// </summary>
	readonly BoxCollider player, rival;
	/// <summary>
	/// Both start inactive, so a test can see which one the finish line switches on.
	/// </summary>
	readonly GameObject completed, loser;

	public RaceTests()
	{
		// LapNum is static, so each test sets it again rather than inheriting the last test's
		// value.
		Timelap_C1.LapNum = 2;
		completed = new GameObject { active = false };
		loser = new GameObject { active = false };
		Add<Camera>("MainCamera");
		player = Box(tag: "Player");
		player.gameObject.AddComponent<PlayerCar_Script_ModesInclude>();
		// A 1-second "Vuelta" clip that Start is expected to play backwards.
		player.gameObject.AddComponent<Animation>()["Vuelta"] = new AnimationState { length = 1f };
		rival = Box(5f);
	}

	void StartsReversedAndTimes(float seconds)
	{
		// A single step runs Start before any time passes.
		Host.Step();
		Assert.Equal("Vuelta", player.animation.playing);
		Assert.Equal(-1f, player.animation["Vuelta"].speed);
		// The first player crossing should then read exactly this many seconds.
		Host.Advance(seconds);
	}

	Timelap_C1 Circuit1()
	{
		var line = Add<Timelap_C1>();
		line.guiCompleted = completed;
		line.guiLoser = loser;
		line.coche = player;
		StartsReversedAndTimes(30f);
		Host.Trigger(line.gameObject, player);
		Assert.Equal(30f, line.TotalTimeLap, 1);
		Assert.Equal(0f, line.TimeLap);
		// After 30 s the player's first crossing stores 30 and restarts TimeLap; the rival then
		// crosses once, 20 s later.
		Host.Advance(20f);
		Host.Trigger(line.gameObject, rival);
		return line;
	}

	[Fact]
	public void Circuit1WonLoadsItsPodiumWithTheRaceTime()
	{
		var line = Circuit1();
		Host.Trigger(line.gameObject, player);
		// The race time saved is 30 + 20 = 50 seconds.
		Assert.Equal(50f, PlayerPrefs.GetFloat("recordtime"), 1);
		Assert.Equal(50f, line.TotalTimeLap, 1);
		Assert.True(completed.active);
		Assert.Equal(2, Timelap_C1.estado);
		Assert.Equal(1, Timelap_C1.LapNum);
		// The level loads between 5.9 s and 6.1 s after the win.
		Host.Advance(5.9f);
		Assert.Null(Application.loadedLevelName);
		Host.Advance(0.2f);
		Assert.Equal("podium_lvl1", Application.loadedLevelName);
	}

	[Fact]
	public void Circuit1LostWhenTheRivalHasItsTwoLaps()
	{
		var line = Circuit1();
		// The rival's second crossing comes before the player's second, so the rival completes its
		// two laps first.
		Host.Trigger(line.gameObject, rival);
		Host.Trigger(line.gameObject, player);
		Assert.True(loser.active);
		Assert.False(completed.active);
		Assert.Equal(5000f, player.GetComponent<PlayerCar_Script_ModesInclude>().brakeTorque);
		Assert.Equal(2, Timelap_C1.LapNum);
		Host.Advance(6.1f);
		Assert.Equal("podium_lvl1", Application.loadedLevelName);
	}

	[Fact]
	public void Circuit2TimesTheWholeRace()
	{
		var line = Add<Timelap_C2>();
		line.coche = player;
		StartsReversedAndTimes(30f);
		Host.Trigger(line.gameObject, player);
		Host.Advance(20f);
		Host.Trigger(line.gameObject, player);
		Assert.Equal(50f, PlayerPrefs.GetFloat("recordtime"), 1);
		Assert.Equal(2, line.estado);
		// Circuit 2 leaves the shared C1 lap count at 0.
		Assert.Equal(0, Timelap_C1.LapNum);
		Host.Advance(4.1f);
		Assert.Equal("podium_lvl2", Application.loadedLevelName);
	}

	[Fact]
	public void Circuit3EndsAtItsFinishAndStopsTheClock()
	{
		var track = Add<Timelap_C3>();
		var meta = Add<Timelap_C3_Meta>();
		meta.coche = player;
		meta.TimeLap_C3 = track;
		StartsReversedAndTimes(40f);
		// A rival at the finish only moves estado to 1.
		Host.Trigger(meta.gameObject, rival);
		Assert.Equal(1, Timelap_C3.estado);
		Host.Trigger(meta.gameObject, player);
		Host.Trigger(track.gameObject, rival, enter: false);
		// Once the player has finished, the rival leaving the track adds exactly one output entry.
		Assert.Single(Host.output);
		Host.Advance(1f);
		// TimeLap still reads 40 a second later, so the clock has stopped.
		Assert.Equal(40f, Timelap_C3.TimeLap, 1);
		Assert.Equal(40f, PlayerPrefs.GetFloat("recordtime"), 1);
		Assert.Equal(40f, track.TotalTimeLap, 1);
		Host.Advance(2.1f);
		Assert.Equal("podium_lvl3", Application.loadedLevelName);
		Assert.Equal(0, Timelap_C1.LapNum);
	}

	[Fact]
	public void Circuit3LostWhenTheRivalLeavesFirst()
	{
		var track = Add<Timelap_C3>();
		StartsReversedAndTimes(10f);
		Host.Trigger(track.gameObject, player, enter: false);
		Host.Trigger(track.gameObject, rival, enter: false);
		// LapNum changes from 0 to 2 between 2.9 s and 3.1 s after the rival leaves.
		Host.Advance(2.9f);
		Assert.Equal(0, Timelap_C1.LapNum);
		Host.Advance(0.2f);
		Assert.Equal(2, Timelap_C1.LapNum);
		Assert.Equal(new[] { "sound: Sounds/comon/postdash", "sound: Sounds/comon/skid1" }, Host.output);
	}

	[Fact]
	public void TutorialReturnsToLevelSelect()
	{
		var line = Add<Timelap_tutorial>();
		line.guiCompleted = completed;
		line.coche = player;
		StartsReversedAndTimes(30f);
		Host.Trigger(line.gameObject, player);
		Host.Advance(20f);
		Host.Trigger(line.gameObject, player);
		Assert.Equal(50f, line.TotalTimeLap, 1);
		Assert.True(completed.active);
		Host.Advance(4.1f);
		// The tutorial loads the level-select scene instead of a podium.
		Assert.Equal("select_level3", Application.loadedLevelName);
	}
}
