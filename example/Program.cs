// Plays once as a phone would, a line a step.
using UnityEngine;
using static System.Console;
using static Level;
using static UnityEngine.TouchPhase;

// This is set first because the run ends with the next button, which the tests expect to load a
// scene only on phone platforms.
Application.platform = RuntimePlatform.Android;
k_SceneLoad loading = new GameObject("Loading").AddComponent<k_SceneLoad>();
loading.sceneName = "level1";
loading.time = 3;
loading.Start();
// Each Advance resumes the coroutines whose wait has run out, so the loop shows at which second
// the scene name appears.
for (int second = 1; second <= 3; second++) {
	Time.Advance(1);
	WriteLine($"loading screen at {second} s: loaded '{Application.loadedLevel}'");
}
// Prefs go in before new Level, since the level's scripts get Start inside its constructor.
PlayerPrefs.SetString("dil", "tr");
PlayerPrefs.SetString("yazi", "Hadi yola!");
Level level = new();
k_CamionManejo truck = level.truck;
WriteLine($"dashboard: {truck.pano.text}");

void Drive(string step, params Touch[] touches)
{
	level.Frame(touches);
	WriteLine($"{step}: gear {truck.CurrentGear}, torque {truck.backLeftWheel.motorTorque}, brake {truck.backLeftWheel.brakeTorque}, steer {truck.FrontLeftWheel.steerAngle}, pitch {truck.GetComponent<AudioSource>().pitch:0.###}");
}
// This frame only grabs: Began on the wheel claims it for finger 1 without turning it.
level.Frame(Finger(level.gas, Began), Finger(level.wheel, Began, 1));
Drive("gas, wheel turned left", Finger(level.gas, Stationary), Finger(level.wheel, Moved, 1, 90));
// The stub has no physics, so wheel rpm is set by hand.
truck.FrontLeftWheel.rpm = truck.FrontRightWheel.rpm = 800;
Drive("gas, wheels at 800 rpm", Finger(level.gas, Stationary));
truck.FrontLeftWheel.rpm = truck.FrontRightWheel.rpm = 0;
Drive("gas, lever to reverse", Finger(level.gas, Stationary), Finger(level.lever, Began, 1));
Drive("brake", Finger(level.brake, Began));
level.Frame(Finger(level.cameraToggle, Began));
WriteLine($"camera button: top camera {level.cameraToggle.camerayukari.active}");
level.Hit(truck, "tree");
level.Hit(truck, "road");
WriteLine($"crash into a tree, then the road: sounds {truck.GetComponent<AudioSource>().played.Count}");
level.Hit(level.cargo, "Terrain");
WriteLine($"cargo falls off: {level.manager.gameOverText.text}");
// A fresh level's k_LevelManager.Start clears the static gameEnded left over from the cargo crash.
level = new();
level.Enter(level.truck, "WinPoint");
WriteLine($"new level, truck at WinPoint: won {level.manager.winPanel.active}");
level.Frame(Finger(level.next, Began));
WriteLine($"next button: loaded '{Application.loadedLevel}'");
