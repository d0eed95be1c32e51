/*
 * Runs the tram and car along the scene's roads and checks how RoadSegmentMover carries a vehicle
 * from one segment into the next and how a curve is sampled into points.
 */
using UnityEngine;
using Xunit;

public class RoadTests : SceneTest
{
	[Fact]
	public void VehiclesDriveTheRoadTurnWithItAndStopAtItsEnd()
	{
		Scenes.Game();
		Tram tram = Find<Tram>("tram");
		Car car = Find<Car>("car");
		// Both start on their segments: the tram at (-6, -3.96), the car with its up axis along
		// +y.
		Near(new Vector3(-6f, -3.96f, 0f), tram.transform.position);
		Near(new Vector3(0f, 1f, 0f), car.transform.rotation * new Vector3(0f, 1f, 0f), 0.1f);
		// a new vehicle faces along the segment it starts on
		GameObject van = new GameObject("van");
		van.AddComponent<RoadSegmentMover>();
		van.AddComponent<Car>().Init(Find<RoadSegment>("avenue"), CarDefinitionMaster.cars[0].data);
		// A new car faces along the avenue, its up axis turned to +x.
		Near(new Vector3(1f, 0f, 0f), van.transform.rotation * new Vector3(0f, 1f, 0f));
		Host.Wait(1f);
		// One second later the tram is 2 units further up, so it moves 2 units a second.
		Near(new Vector3(-6f, -1.96f, 0f), tram.transform.position);
		BaseVehicle.pausePhysics = true;
		Vector3 held = tram.transform.position;
		Host.Wait(0.5f);
		// Paused physics holds the tram still; this equality allows 1e-5.
		Assert.Equal(held, tram.transform.position);
		BaseVehicle.pausePhysics = false;
		Host.Wait(2f);
		Near(new Vector3(1f, 0f, 0f), car.transform.rotation * new Vector3(0f, 1f, 0f));
		Host.Wait(10f);
		// both passed the layer sensor, whose z is -1
		Near(new Vector3(6f, 3f, -1f), tram.transform.position);
		Near(new Vector3(6f, 3f, -1f), car.transform.position);
		// Both reached the end and were destroyed, so they compare equal to null.
		Assert.True(tram == null && car == null);
	}

	[Fact]
	public void AStepPastASegmentsEndCarriesItsTimeIntoTheNext()
	{
		Scenes.Game();
		RoadSegment curve = Find<RoadSegment>("curve");
		RoadSegmentMover mover = Find<RoadSegmentMover>("tram");
		// Starting 3.95 along the straight, one frame's step passes its end by 0.05, which is kept
		// as distance into the curve instead of being dropped.
		mover.Init(Find<RoadSegment>("straight"), 3.95f, 5f, true);
		Host.Frame();
		Assert.Same(curve, mover.segment);
		Assert.Equal(0.05f, mover.segmentDistanceCovered, 3);
		Assert.InRange(Vector3.Distance(curve.transform.position, mover.transform.position), 0.04f, 0.06f);
	}

	[Fact]
	public void ACurveIsSampledEachHundredthAlongItWithItsHeading()
	{
		Scenes.Game();
		RoadSegment curve = Find<RoadSegment>("curve");
		float[] x = curve.GetXArray(), y = curve.GetYArray(), angles = curve.GetAngleArray();
		// One point per hundredth of the length plus the start: a length of 4.71 gives 471 + 1 =
		// 472 points. The spacing loop skips the last step, which the floor can leave shorter.
		Assert.Equal(Mathf.FloorToInt(curve.Length() * 100f) + 1, curve.GetNbPointsInCurve());
		for (int i = 1; i < x.Length - 1; i++)
			Assert.InRange(new Vector2(x[i] - x[i - 1], y[i] - y[i - 1]).magnitude, 0.0095f, 0.0105f);
		Assert.Equal(0f, curve.GetAngleAtStart(), 1);
		Assert.Equal(-90f, angles[angles.Length - 1], 0);
		Near(new Vector3(-3f, 3f, 0f), new Vector3(x[x.Length - 1], y[y.Length - 1], 0f));
	}

	[Fact]
	public void TramsCountWhileOnTheRoad()
	{
		// A stale count of 7 is replaced when the scene builds its single tram, and drops to 0
		// once that tram has left the road.
		Tram.onTheRoad = 7;
		Scenes.Game();
		Assert.Equal(1, Tram.onTheRoad);
		Host.Wait(12f);
		Assert.Equal(0, Tram.onTheRoad);
	}
}
