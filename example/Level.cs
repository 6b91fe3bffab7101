// Does Unity's part: lays out one level as its scene would and sends its scripts the engine's messages.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Level
{
	/// <summary>
	/// Every object made through Make, in creation order. Send walks it in that order, so within
	/// one message the truck's script runs before the buttons' scripts.
	/// </summary>
	List<GameObject> objects = new();
	public  k_LevelManager manager ;
	public  k_CamionManejo truck ;
	public  k_yeredustu cargo ;
	public  t_kontrolmobile wheel ;
	public  k_PedalAcelerador gas ;
	public  k_PedalFreno brake ;
	public  k_PalancaCambios lever ;
	public  k_CameraControlyeni cameraToggle ;
	public  z_sonraki next ;

	public Level()
	{
		manager = Make("LevelManager").AddComponent<k_LevelManager>();
		manager.winPanel = Make("WinPanel", false);
		manager.gameOverPanel = Make("GameOverPanel", false);
		manager.gameOverText = Make("GameOverText").AddComponent<TextMesh>();
		GameObject body = Make("Truck");
		body.AddComponent<Rigidbody>();
		body.AddComponent<AudioSource>();
		truck = body.AddComponent<k_CamionManejo>();
		truck.levelManager = manager;
		truck.CenterOfMass = Make("CenterOfMass").AddComponent<Transform>();
		truck.pano = Make("pano").AddComponent<TextMesh>();
		// GetField finds these public fields by name. A name that matches no field gives null, and
		// SetValue then throws NullReferenceException.
		foreach (string name in new[] { "FrontLeftWheel", "FrontRightWheel", "backLeftWheel", "backRightWheel" })
			typeof(k_CamionManejo).GetField(name).SetValue(truck, Make(name).AddComponent<WheelCollider>());
		truck.GearRatio = new float[] { 4, 2.5f, 1.6f, 1 };
		truck.CrashSound = new AudioClip();
		// Buttons sit 120 px apart and are 100 px wide, so their rects leave 20 px gaps and a
		// touch lands on at most one.
		truck.volante = wheel = Button<t_kontrolmobile>(0);
		truck.palancaCambios = lever = Button<k_PalancaCambios>(120);
		truck.pedalFreno = brake = Button<k_PedalFreno>(240);
		truck.pedalAcelerador = gas = Button<k_PedalAcelerador>(360);
		cargo = Make("yuk").AddComponent<k_yeredustu>();
		cargo.levelManager = manager;
		cameraToggle = Button<k_CameraControlyeni>(480);
		cameraToggle.guitexture_camera = cameraToggle.GetComponent<GUITexture>();
		cameraToggle.cameramain = Make("Main Camera");
		cameraToggle.camerayukari = Make("Top Camera", false);
		next = Button<z_sonraki>(600);
		// Start goes out only after every reference above is set, so scripts that read them in
		// Start find them filled.
		Send("Start");
	}

	GameObject Make(string name, bool active = true)
	{
		objects.Add(new GameObject(name) { active = active });
		return objects.Last();
	}

	T Button<T>(float x) where T : Component, new()
	{
		GameObject button = Make(typeof(T).Name);
		// For x = 120 the rect spans 120 to 220 in x and 20 to 120 in y, with centre (170, 70).
		button.AddComponent<GUITexture>().pixelInset = new() { x = x, y = 20, width = 100, height = 100 };
		return button.AddComponent<T>();
	}

	public void Send(string message, object argument = null, GameObject to = null)
	{
		// Each object's first MonoBehaviour gets the message by reflection on a public method of
		// that name. Objects with no script or no such method are skipped, and active is not
		// checked, so hidden panels and cameras still get messages.
		foreach (MonoBehaviour script in (to == null ? objects.ToArray() : new[] { to }).Select(o => o.GetComponent<MonoBehaviour>()))
			script?.GetType().GetMethod(message)?.Invoke(script, argument == null ? null : new[] { argument });
	}

	public void Frame(params Touch[] touches)
	{
		Input.touches = touches;
		// Update reaches every script before FixedUpdate does, so FixedUpdate reads the pedal and
		// wheel values set in this frame.
		Send("Update");
		Send("FixedUpdate");
	}

	// A touch 40 pixels from a button's centre, turn degrees counter-clockwise.
	public static Touch Finger(Component button, TouchPhase phase, int finger = 0, float turn = 0)
	{
		Vector2 center = button.GetComponent<GUITexture>().pixelInset.center;
		// The point lies on a 40 px circle, which always falls inside the 100 px square. Turn 90
		// puts it at centre.y + 40.
		float radians = turn / Mathf.Rad2Deg;
		return new() { fingerId = finger, phase = phase, position = new() { x = center.x + 40 * MathF.Cos(radians), y = center.y + 40 * MathF.Sin(radians) } };
	}

	/// <summary>
	/// Each call adds a fresh object named other to the level, and only who's object gets the
	/// message.
	/// </summary>
	public void Hit(Component who, string other) => Send("OnCollisionEnter", new Collision { collider = Make(other).AddComponent<Collider>() }, who.gameObject);

	public void Enter(Component who, string other) => Send("OnTriggerEnter", Make(other).AddComponent<Collider>(), who.gameObject);
}
