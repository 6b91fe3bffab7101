/*
 * xUnit tests that build a fresh Level for each test, feed it made-up touches, collisions and
 * prefs, and check the scripts' effect on wheels, panels, sounds and the loaded scene. The engine
 * state lives in statics such as PlayerPrefs, Application, Input, Time and
 * k_LevelManager.gameEnded. The constructor resets some of them, and the assembly attribute turns
 * off parallel runs so tests cannot race on them.
 */
using UnityEngine;
using Xunit;
using static Level;
using static UnityEngine.TouchPhase;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LevelTests
{
	Level level;
	k_CamionManejo truck;

	public LevelTests()
	{
		// Prefs are cleared before the Level is built, since its scripts get Start inside the
		// constructor.
		PlayerPrefs.DeleteAll();
		Application.platform = RuntimePlatform.Android;
		Application.loadedLevel = null;
		level = new();
		truck = level.truck;
	}

	int Sounds => truck.GetComponent<AudioSource>().played.Count;

	// Every wheel's drive and brake torque together after a frame at this speed.
	void Drive(float speed, float torque, params Touch[] touches)
	{
		truck.GetComponent<Rigidbody>().velocity.x = speed;
		level.Frame(touches);
		// Only the sum is checked, so a step passes whether its total comes as drive or as brake
		// torque.
		Assert.All(new[] { truck.FrontLeftWheel, truck.FrontRightWheel, truck.backLeftWheel, truck.backRightWheel }, wheel => Assert.Equal(torque, wheel.motorTorque + wheel.brakeTorque));
	}

	[Fact]
	public void WinPointWinsOnce()
	{
		GameObject won = level.manager.winPanel;
		level.Enter(truck, "Finish");
		Assert.False(won.active);
		level.Enter(truck, "WinPoint");
		Assert.True(won.active);
		won.active = false;
		level.Enter(truck, "WinPoint");
		level.Hit(truck, "tree");
		Assert.False(won.active);
		Assert.Equal(0, Sounds);
	}

	[Theory]
	[InlineData(null, "Cargo !! Crashed!")]
	[InlineData("eng", "Cargo !! Crashed!")]
	[InlineData("tr", "Yuk Kamyondan Dustu !!")]
	public void CargoOnTerrainEndsTheGameUntilTheNextLevel(string dil, string message)
	{
		if (dil != null)
			PlayerPrefs.SetString("dil", dil);
		level.Hit(level.cargo, "road");
		Assert.False(k_LevelManager.gameEnded);
		level.Hit(level.cargo, "Terrain");
		Assert.True(level.manager.gameOverPanel.active);
		Assert.Equal(message, level.manager.gameOverText.text);
		level.Enter(truck, "WinPoint");
		Assert.False(level.manager.winPanel.active);
		// Level's constructor sends Start, and k_LevelManager.Start clears the static gameEnded,
		// so the new level can be won.
		level = new();
		level.Enter(level.truck, "WinPoint");
		Assert.True(level.manager.winPanel.active);
	}

	[Fact]
	public void GasLeverAndBrakeDriveEveryWheel()
	{
		// Expected totals: 800/4*12 = 2400 with gas, 0 at speed 7, and 800/4*-8 = -1600 after the
		// lever's Began toggles it. The total is 0 with the lever only held, and 2400 again after
		// a second Began toggles it back.
		Drive(0, 800f / 4 * 12, Finger(level.gas, Began));
		Drive(7, 0, Finger(level.gas, Stationary));
		Drive(2, 800f / 4 * -8, Finger(level.gas, Stationary), Finger(level.lever, Began, 1));
		Drive(4, 0, Finger(level.gas, Stationary), Finger(level.lever, Stationary, 1));
		Drive(4, 800f / 4 * 12, Finger(level.gas, Stationary), Finger(level.lever, Began, 1));
		// With no touches the total is 0, with the brake alone 10000, and the brake's Ended touch
		// counts as released.
		Drive(0, 0);
		Drive(0, 10000, Finger(level.brake, Began));
		Drive(0, 0, Finger(level.brake, Ended));
	}

	[Fact]
	public void WheelSteersWithinMaxAngle()
	{
		level.Frame(Finger(level.wheel, Began));
		level.Frame(Finger(level.wheel, Moved, 0, 90));
		Assert.Equal(-7.5f, truck.FrontLeftWheel.steerAngle, 3);
		// Five more quarter turns would take angle to 540, but Clamp holds it at maxAngle 360. The
		// expected -30 keeps the ratio of -7.5 per 90 degrees from the first check.
		for (int turn = 180; turn <= 540; turn += 90)
			level.Frame(Finger(level.wheel, Moved, 0, turn));
		Assert.Equal(-30f, truck.FrontRightWheel.steerAngle, 3);
		level.Frame(Finger(level.wheel, Ended, 0, 540));
		Assert.Equal(0, truck.FrontLeftWheel.steerAngle);
	}

	[Theory]
	[InlineData(0, 800, 1, 1.5f)]
	[InlineData(0, 5000, 0, 1.5f)]
	[InlineData(3, 600, 1, 1.2f)]
	[InlineData(2, -300, 2, 1.16f)]
	public void GearsAndEnginePitch(int gear, float rpm, int shifted, float pitch)
	{
		// Each row sets the gear and front-wheel rpm, runs one frame without touches, and expects
		// the resulting gear and engine pitch.
		truck.CurrentGear = gear;
		truck.FrontLeftWheel.rpm = truck.FrontRightWheel.rpm = rpm;
		level.Frame();
		Assert.Equal(shifted, truck.CurrentGear);
		Assert.Equal(pitch, truck.GetComponent<AudioSource>().pitch, 3);
	}

	[Theory]
	[InlineData("eng", "Merhaba", "")]
	[InlineData("tr", "Merhaba", "Merhaba")]
	[InlineData("tr", "", "Baba Yorgun")]
	public void DashboardText(string dil, string yazi, string text)
	{
		PlayerPrefs.SetString("dil", dil);
		PlayerPrefs.SetString("yazi", yazi);
		Assert.Equal(text, new Level().truck.pano.text);
	}

	[Fact]
	public void CrashSoundSparesNamedCollidersAndAnEndedGame()
	{
		// None of these names is expected to make a sound. One tree crash then does, and a second
		// after gameEnded is set does not.
		foreach (string name in "Bridge road hayvan odun yon Ground Terrain yuk Acoplado".Split())
			level.Hit(truck, name);
		level.Hit(truck, "tree");
		k_LevelManager.gameEnded = true;
		level.Hit(truck, "tree");
		Assert.Equal(1, Sounds);
	}

	[Fact]
	public void CameraToggle()
	{
		GameObject top = level.cameraToggle.camerayukari;
		// The gas button spans 360 to 460 in x and the camera button 480 to 580, so this touch
		// misses the camera button.
		level.Frame(Finger(level.gas, Began));
		Assert.False(top.active);
		level.Frame(Finger(level.cameraToggle, Began));
		Assert.True(top.active && !level.cameraToggle.cameramain.active);
		level.Frame(Finger(level.cameraToggle, Began));
		Assert.True(!top.active && level.cameraToggle.cameramain.active);
	}

	[Fact]
	public void LoadingScreenWaitsItsTime()
	{
		k_SceneLoad loading = new GameObject("Loading").AddComponent<k_SceneLoad>();
		loading.sceneName = "level1";
		loading.time = 2;
		loading.Start();
		// Time.time carries over between tests, so the checks rely only on the time passed since
		// Start.
		Time.Advance(1.5f);
		Assert.Null(Application.loadedLevel);
		Time.Advance(0.5f);
		Assert.Equal("level1", Application.loadedLevel);
	}

	[Theory]
	[InlineData(RuntimePlatform.Android)]
	[InlineData(RuntimePlatform.IPhonePlayer)]
	public void NextButtonLoadsAnasayfaOnPhones(RuntimePlatform phone)
	{
		// A Stationary touch on next is not a press. A Began one does nothing on the desktop
		// platform and loads anasayfa on either phone.
		level.Frame(Finger(level.gas, Began), Finger(level.next, Stationary, 1));
		Application.platform = RuntimePlatform.LinuxPlayer;
		level.Frame(Finger(level.next, Began));
		Assert.Null(Application.loadedLevel);
		Application.platform = phone;
		level.Frame(Finger(level.next, Began));
		Assert.Equal("anasayfa", Application.loadedLevel);
	}
}
