/*
 * Xunit tests for chapter select, the tips camera and a timed destroy. They are driven by taps and
 * frames and checked through Host.output, ScreenManager.config and whether objects are still
 * alive.
 */
using UnityEngine;
using Xunit;

/// <summary>Chapter select and its leaderboards, the tips camera and the timed destroy.</summary>
public class ChapterTests : Scene
{
	[Fact]
	public void TappingAChapterShowsItsLeaderboard()
	{
		Host.Register("leaderboardscene", () => Add<leaderboardscene>());
		Add<Camera>("MainCamera").transform.position = new Vector3(0f, 0f, -10f);
		Box(2f, 1f).gameObject.AddComponent<touch>().texto = 3;
		Box(-2f, 1f).gameObject.AddComponent<touch>().texto = 5;
		// A tap at (2, 1) falls only on the box with texto 3; the other box lies at x -2.
		Tap(2f, 1f);
		Assert.Equal(3, ScreenManager.config.select);
		Assert.Equal(new[] { "level: leaderboardscene", "leaderboard: c3" }, Host.output);
		// Loading the scene again with select 8 must fall back to the c1 board.
		ScreenManager.config.select = 8;
		Application.LoadLevel("leaderboardscene");
		Host.Step();
		Assert.Equal("leaderboard: c1", Host.output[^1]);
	}

	[Fact]
	public void TipsCameraShowsARandomTipAndHidesOnTap()
	{
		var tips = Add<camera_tips>();
		tips.gameObject.AddComponent<GUITexture>();
		tips.gameObject.AddComponent<Animation>()["out"] = new AnimationState();
		tips.TexturaMap = new[] { new Texture(), new Texture(), new Texture() };
		Host.Step();
		// Field reads the private index aleatorio, so the check holds whichever tip the random
		// draw picked.
		Assert.Same(tips.TexturaMap[(int)Field(tips, "aleatorio")], tips.GetComponent<GUITexture>().texture);
		Tap(0f, 0f);
		Assert.Equal("out", tips.animation.playing);
		Host.Advance(2.9f);
		Assert.True(tips.gameObject);
		Host.Advance(0.2f);
		Assert.False(tips.gameObject);
	}

	[Fact]
	public void Delete5SecondsDestroysAfterTiempo()
	{
		var timed = Add<delete5seconds>();
		timed.tiempo = 1f;
		Host.Advance(0.9f);
		Assert.True(timed.gameObject);
		Host.Advance(0.2f);
		Assert.False(timed.gameObject);
	}
}
