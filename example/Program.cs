// Plays the engine's part.
using System;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Sets up the boot object with a GUITexture background on itself and an AdManager on a
	/// separate admob object; the caller sends Awake and Start.
	/// </summary>
	public static BootStrapScript BuildBootScene()
	{
		BootStrapScript boot = new GameObject().AddComponent<BootStrapScript>();
		boot.background = boot.gameObject.AddComponent<GUITexture>();
		boot.admobObject = new GameObject();
		boot.admobObject.AddComponent<AdManager>();
		return boot;
	}

	public static AICarController BuildRaceCar(string tag)
	{
		// A 100-unit square path whose corner waypoints are children in the order listed, so child
		// index is waypoint order.
		Transform path = new GameObject().transform;
		foreach (Vector3 corner in new[] { new Vector3(0, 0, 100), new Vector3(100, 0, 100), new Vector3(100, 0, 0), new Vector3() })
		{
			// A MeshRenderer on each waypoint lets its material colour be read.
			Transform waypoint = new GameObject().AddComponent<MeshRenderer>().transform;
			waypoint.SetParent(path);
			waypoint.position = corner;
		}

		AICarController car = new GameObject { tag = tag }.AddComponent<AICarController>();
		car.gameObject.AddComponent<RCCCarControllerV2>();
		car.pathNodeArray = path;
		car.temp = new GameObject().AddComponent<SmoothLookAt>().transform;
		car.temp.SetParent(car.transform);
		car.temp.GetComponent<SmoothLookAt>().ChangeTarget(path.GetChild(0));
		car.nitrousObjects = new[] { new GameObject(), new GameObject() };
		car.lightComponent = new[] { new GameObject().AddComponent<Light>(), new GameObject().AddComponent<Light>() };
		car.sparks = new GameObject().AddComponent<ParticleSystem>();
		car.sparks_hitOnce = new GameObject().AddComponent<ParticleSystem>();
		// Start is sent only once every field above is set.
		car.gameObject.SendMessage("Start");
		return car;
	}

	public static void Main()
	{
		BootStrapScript boot = BuildBootScene();
		boot.gameObject.SendMessage("Awake");
		boot.gameObject.SendMessage("Start");
		Console.WriteLine($"Level {Application.loadedLevel}, background {boot.background.pixelInset.width}x{boot.background.pixelInset.height}, ad asked for: {boot.admobObject.GetComponent<AdManager>().startupAdCached}");

		AICarController car = BuildRaceCar("AI");
		Collider finishLine = new GameObject { tag = "FinishLine" }.AddComponent<Collider>();
		Communicator stats = Communicator.GetInstance();
		// Steps frames until the Communicator records a finisher.
		while (stats.currentPositionInList == 0)
		{
			Time.timeSinceLevelLoad += 0.05f;
			// Kept so that a drop in index, such as 3 back to 0, shows the car passed the last
			// waypoint and must enter the finish line.
			int target = car.currentTarget;
			car.gameObject.SendMessage("Update");
			// The look-at helper is its own GameObject, so its LateUpdate is sent separately,
			// after the car's Update.
			car.temp.gameObject.SendMessage("LateUpdate");
			Vector3 toTarget = car.pathNodeArray.GetChild(car.currentTarget).position - car.transform.position;
			// The car moves at most 10 units per axis per step and keeps its height, so going from
			// (0,0,0) toward (0,0,100) takes ten steps.
			car.transform.position += new Vector3(Math.Clamp(toTarget.x, -10, 10), 0, Math.Clamp(toTarget.z, -10, 10));
			if (car.currentTarget < target)
			{
				car.OnTriggerEnter(finishLine);
			}
			Console.WriteLine($"target {car.currentTarget}, steer {car.carScript.AIsteerInput}, lap {car.lap}");
		}
		Console.WriteLine("Finish list: " + stats.finishList[0]);
	}
}
