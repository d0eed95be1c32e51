using UnityEngine;

/// <summary>
/// A vehicle on the road: its RoadSegmentMover drives it, and it leaves the road after its last
/// segment.
/// </summary>
public class BaseVehicle : MonoBehaviour
{
	// while true, no vehicle moves
	public static bool pausePhysics = false;

	public virtual void Init(RoadSegment segment, CarSpec data)
	{
		RoadSegmentMover mover = GetComponent<RoadSegmentMover>();
		mover.onEndOfSegments = BeingDeleted;
		mover.Init(segment, 0, data.speed, true);
	}

	/// <summary>
	/// Takes the vehicle off the road.
	/// </summary>
	public virtual void BeingDeleted()
	{
		Destroy(gameObject);
	}

	/// <summary>
	/// Resets the statics between games.
	/// </summary>
	public static void StaticInit()
	{
		pausePhysics = false;
	}

	/// <summary>
	/// Told to every vehicle once the UFO's beam has gone.
	/// </summary>
	public virtual void OnUFOBeamExit()
	{
		Debug.Log(name + ": the UFO beam is gone");
	}
}
