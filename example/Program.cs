// The start: does Unity's part for the scripts on the stand-in engine, and no more. It sets up the
// scenes of circuit 1 and its podium, plays the race frame by frame, and taps the retry button.
using System;
using UnityEngine;

// Filled in by the scene builders below when their level loads, and read by the run after that;
// they stay null until then.
Timelap_C1 line = null;
BoxCollider player = null, rival = null;
finishscript podium = null;

// Register only stores the builder, and Application.LoadLevel runs it; the Awake of every
// component added inside waits until the builder returns, so coche and the gui objects are already
// set when any script's Awake runs.
Host.Register("lvl1", () =>
{
	MainCamera();
	var car = new GameObject("player") { tag = "Player" };
	player = car.AddComponent<BoxCollider>();
	car.AddComponent<PlayerCar_Script_ModesInclude>();
	car.AddComponent<Rigidbody>();
	car.AddComponent<Animation>()["Vuelta"] = new AnimationState { length = 1.5f };
	rival = new GameObject("rival").AddComponent<BoxCollider>();
	line = new GameObject("finish line").AddComponent<Timelap_C1>();
	line.guiCompleted = new GameObject("completed") { active = false };
	line.guiLoser = new GameObject("loser") { active = false };
	line.coche = player;
});

Host.Register("podium_lvl1", () =>
{
	var camera = MainCamera();
	// The podium is made before the buttons because Button copies it into each button's
	// scriptWithMethodToInvoke.
	podium = new GameObject("podium").AddComponent<finishscript>();
	podium.medalla1 = new GameObject("gold medal") { active = false };
	podium.medalla2 = new GameObject("silver medal") { active = false };
	podium.medalla3 = new GameObject("bronze medal") { active = false };
	podium.loserobject = new GameObject("loser") { active = false };
	podium.btn_main = Button(-2f, "btnmenu");
	podium.btn_level = Button(0f, "btnlevel");
	podium.btn_retry = Button(2f, "btnretry");

	GameObject Button(float x, string message)
	{
		// Inactive objects drop out of Live, so a hidden button can be neither raycast nor run
		// until the podium shows it.
		var button = new GameObject(message) { active = false };
		button.transform.position = new Vector3(x, -3f, 0f);
		button.AddComponent<BoxCollider>();
		button.AddComponent<UIActionBtn>();
		var ray = button.AddComponent<raybutton_gui>();
		ray.viewCamera = camera;
		ray.scriptWithMethodToInvoke = podium;
		ray.messageName = message;
		ray.delay = 0.2f;
		return button;
	}
});

Console.WriteLine("== circuit 1: the player crosses the line twice, the rival once");
Application.LoadLevel("lvl1");
// Advance steps in frames of 0.02 s, so these 31 s are about 1550 frames before the first
// crossing.
Host.Advance(31f);
Host.Trigger(line.gameObject, player);
Console.WriteLine($"lap 1: {line.TotalTimeLap:0.00} s");
Host.Advance(12f);
Host.Trigger(line.gameObject, rival);
Host.Advance(16f);
Host.Trigger(line.gameObject, player);
Console.WriteLine($"race: {PlayerPrefs.GetFloat("recordtime"):0.00} s, completed shown: {line.guiCompleted.active}");
Host.Advance(9f);
Console.WriteLine($"== podium: won {finishscript.iswin}, gold {podium.medalla1.active}, silver {podium.medalla2.active}, bronze {podium.medalla3.active}, buttons shown {podium.btn_retry.active}");
Console.WriteLine("== tap retry");
// The press is seen only by the next Step and is cleared at the end of it, so Release has to come
// after that Step; the half second that follows covers the button's 0.2 s delay.
Host.Press(2f, -3f);
Host.Step();
Host.Release();
Host.Advance(0.5f);
Console.WriteLine($"now in {Application.loadedLevelName}");

static Camera MainCamera()
{
	var camera = new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
	camera.transform.position = new Vector3(0f, 0f, -10f);
	return camera;
}
