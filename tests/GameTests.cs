/*
 * Builds the boot and race-car scenes with Program's helpers, drives them by sent messages and
 * direct trigger and collision calls, and compares component fields, the Communicator and static
 * values with expected ones; the Communicator instance and static Time and Application fields
 * persist between tests.
 */
using UnityEngine;
using Xunit;
using static Program;

public class GameTests
{
	[Fact]
	public void BootStretchesBackgroundAsksForAdAndLoadsLevelOne()
	{
		BootStrapScript boot = BuildBootScene();
		boot.gameObject.SendMessage("Awake");
		boot.gameObject.SendMessage("Start");
		Assert.Equal((new Rect(0, 0, Screen.width, Screen.height), true, 1), (boot.background.pixelInset, boot.admobObject.GetComponent<AdManager>().startupAdCached, Application.loadedLevel));
	}

	[Fact]
	public void ReachedWaypointTurnsWhiteAndTheNextRedWrappingAfterTheLast()
	{
		AICarController car = BuildRaceCar("AI");
		// Waypoint 3 covers the wrap: its next is (3 + 1) % 4 = 0.
		foreach (int reached in new[] { 0, 3 })
		{
			Transform waypoint = car.pathNodeArray.GetChild(reached), next = car.pathNodeArray.GetChild((reached + 1) % 4);
			car.currentTarget = reached;
			car.transform.position = waypoint.position;
			car.gameObject.SendMessage("Update");
			Assert.Equal((reached, Color.white, Color.red, next), (car.lastTarget, waypoint.GetComponent<MeshRenderer>().material.color, next.GetComponent<MeshRenderer>().material.color, car.temp.GetComponent<SmoothLookAt>().target));
		}
	}

	[Fact]
	public void AISteersProportionallyWithinFortyDegreesAndAtFullLockBeyond()
	{
		AICarController car = BuildRaceCar("AI");
		// Expected steer is yaw over 40 degrees, with angles past 180 counting as negative: 20
		// gives 0.5, 340 gives -0.5, and 90 and 270 clamp to 1 and -1.
		foreach ((float yaw, float steer) in new[] { (20f, 0.5f), (340f, -0.5f), (90f, 1f), (270f, -1f) })
		{
			car.temp.localEulerAngles.y = yaw;
			car.gameObject.SendMessage("Update");
			Assert.Equal((1f, steer), (car.carScript.AImotorInput, car.carScript.AIsteerInput));
		}
	}

	[Fact]
	public void FinishLineCountsOnlyAfterTheLastWaypointAndFinishesOnTheLastLap()
	{
		AICarController car = BuildRaceCar("Player");
		Communicator stats = Communicator.GetInstance();
		Collider line = new GameObject { tag = "FinishLine" }.AddComponent<Collider>();
		car.OnTriggerEnter(line);
		car.lastTarget = 3;
		// The crossing before lastTarget is 3 is expected not to count, so this one alone makes
		// lap 2.
		car.OnTriggerEnter(line);
		Assert.Equal(2, car.lap);
		car.lap = stats.totalLaps;
		Time.timeSinceLevelLoad = 12;
		car.OnTriggerEnter(line);
		// A second crossing at 20 must leave timeTaken at 12, the finish time.
		Time.timeSinceLevelLoad = 20;
		car.OnTriggerEnter(line);
		Assert.Equal(("Player", 12f, 3, true), (stats.finishList[stats.currentPositionInList - 1], stats.timeTaken, stats.gameState, car.carScript.isAI));
	}

	[Fact]
	public void PlayerNitrousFollowsBoostAndBothLightsFlickerAtMostOncePerDelay()
	{
		AICarController car = BuildRaceCar("Player");
		Time.timeSinceLevelLoad = 1;
		foreach (float boost in new[] { 1f, 2f })
		{
			car.carScript.boostInput = boost;
			car.gameObject.SendMessage("Update");
			// Nitrous object 1 is expected on only while boost exceeds 1.
			Assert.Equal(boost > 1, car.nitrousObjects[1].activeSelf);
		}
		float intensity = car.lightComponent[0].intensity;
		car.gameObject.SendMessage("Update");
		Assert.InRange(intensity, car.minIntensity, car.maxIntensity);
		// A further Update at the same time is expected to leave both lights at the earlier
		// in-range value.
		Assert.Equal((car.lap, intensity, intensity), (Communicator.GetInstance().currentLap, car.lightComponent[0].intensity, car.lightComponent[1].intensity));
	}

	[Fact]
	public void CollisionShowsSparksAtTheFirstContactAndAFenceSetsIsCollidingUntilExit()
	{
		AICarController car = BuildRaceCar("AI");
		Vector3 point = new Vector3(1, 2, 3);
		Collision hit = new Collision(new GameObject { tag = "Fence" }.AddComponent<Collider>(), new[] { new ContactPoint(point) });
		// Hidden first so the collision is seen to show it.
		car.sparks_hitOnce.gameObject.SetActive(false);
		car.OnCollisionEnter(hit);
		Assert.Equal((point, point, true), (car.sparks.transform.position, car.sparks_hitOnce.transform.position, car.sparks.enableEmission && car.sparks_hitOnce.gameObject.activeSelf && car.isColliding));
		car.OnCollisionExit(hit);
		Assert.False(car.sparks.enableEmission || car.sparks_hitOnce.gameObject.activeSelf || car.isColliding);
	}
}
