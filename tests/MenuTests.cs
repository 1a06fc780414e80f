/*
 * Xunit tests for the podium scene, the pause menu and raybutton_gui. The constructor registers
 * the three podium levels with one builder that keeps the built finishscript in podium, so each
 * test loads a level and then inspects that script's medals and buttons frame by frame.
 * Timelap_C1.LapNum and the recordtime pref are set before loading, because iswin and the medals
 * are checked right after LoadLevel, before any frame.
 */
using UnityEngine;
using Xunit;

/// <summary>The podium after a race, the pause menu and the ray buttons that drive them.</summary>
public class MenuTests : Scene
{
	finishscript podium;

	public MenuTests()
	{
		foreach (var level in new[] { "podium_lvl1", "podium_lvl2", "podium_lvl3" })
		{
			Host.Register(level, () =>
			{
				podium = Add<finishscript>();
				podium.medalla1 = new GameObject { active = false };
				podium.medalla2 = new GameObject { active = false };
				podium.medalla3 = new GameObject { active = false };
				podium.loserobject = new GameObject { active = false };
				podium.btn_main = new GameObject { active = false };
				podium.btn_level = new GameObject { active = false };
				podium.btn_retry = new GameObject { active = false };
			});
		}
	}

	/// <summary>
	/// LapNum under 2 is a win; the cases give gold for 60 s on circuit 1, silver for 85 s on
	/// circuit 2, bronze for 110 s on circuit 3, and no medal for a loss.
	/// </summary>
	[Theory]
	[InlineData("podium_lvl1", 0, 60f, 1)]
	[InlineData("podium_lvl2", 1, 85f, 2)]
	[InlineData("podium_lvl3", 0, 110f, 3)]
	[InlineData("podium_lvl1", 2, 90.5f, 0)]
	public void PodiumShowsTheMedalEarnedThenTheButtons(string level, int lapNum, float recordtime, int medal)
	{
		Timelap_C1.LapNum = lapNum;
		PlayerPrefs.SetFloat("recordtime", recordtime);
		Application.LoadLevel(level);
		Assert.Equal(lapNum < 2, finishscript.iswin);
		Assert.Equal(new[] { medal == 1, medal == 2, medal == 3 }, new bool[] { podium.medalla1.active, podium.medalla2.active, podium.medalla3.active });
		// The loser object shows by 2.1 s, while the buttons and the vibration wait until 2.6 s.
		Host.Advance(2.1f);
		Assert.Equal(lapNum == 2, podium.loserobject.active);
		Assert.False(podium.btn_main.active);
		Assert.DoesNotContain("vibrate", Host.output);
		Host.Advance(0.5f);
		Assert.True(podium.btn_main.active && podium.btn_level.active && podium.btn_retry.active);
		Assert.Contains("vibrate", Host.output);
	}

	[Theory]
	[InlineData("btnmenu", "menu")]
	[InlineData("btnlevel", "select_level3")]
	[InlineData("btnretry", "lvl1")]
	public void PodiumButtonsLoadTheirScene(string button, string scene)
	{
		Application.LoadLevel("podium_lvl1");
		Host.Step();
		// SendMessage outside a Step loads the level at once, so loadedLevelName has already
		// changed when the assert runs.
		podium.SendMessage(button);
		Assert.Equal(scene, Application.loadedLevelName);
	}

	[Fact]
	public void PauseStopsTheGameUntilResumeExitOrRetry()
	{
		pausescript pause = null;
		Host.Register("lvl2", () =>
		{
			pause = Add<pausescript>();
			pause.pauseobject = pause.gameObject;
		});
		Application.LoadLevel("lvl2");
		// One frame in, timeScale must be 0: the pause is on from the start of the level.
		Host.Step();
		Assert.Equal(0f, Time.timeScale);
		pause.btnresume();
		Assert.Equal(1f, Time.timeScale);
		Assert.False(pause.pauseobject.active);
		pause.pauseobject.active = true;
		Host.Step();
		pause.btnretry();
		Assert.Equal(1f, Time.timeScale);
		// Retry loads lvl2 again, and the new pausescript pauses the game on its first frame.
		Assert.Equal(new[] { "level: lvl2", "level: lvl2" }, Host.output);
		Host.Step();
		Assert.Equal(0f, Time.timeScale);
		pause.btnexit();
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void TapSendsOnlyThatButtonsMessageAfterItsDelay()
	{
		var camera = Add<Camera>();
		camera.transform.position = new Vector3(0f, 0f, -10f);
		testbuton first = Add<testbuton>(), second = Add<testbuton>();
		foreach (var (x, target) in new[] { (0f, first), (3f, second) })
		{
			var button = Box(x).gameObject.AddComponent<raybutton_gui>();
			button.gameObject.AddComponent<UIActionBtn>();
			button.viewCamera = camera;
			button.scriptWithMethodToInvoke = target;
			button.messageName = "contar";
			button.delay = 0.5f;
		}
		// The point lies within half a unit of the box at x 0, so only the first button is hit.
		Tap(0.2f, 0.3f);
		// The message waits for the 0.5 s delay, so there is no count by 0.4 s and one count by
		// 0.6 s.
		Host.Advance(0.4f);
		Assert.Equal(0, Field(first, "contador"));
		Host.Advance(0.2f);
		Assert.Equal(1, Field(first, "contador"));
		Assert.Equal(0, Field(second, "contador"));
		first.SendMessage("cero");
		Assert.Equal(0, Field(first, "contador"));
	}
}
