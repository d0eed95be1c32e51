/*
 * Counts the trams on the road: Init raises onTheRoad, BeingDeleted lowers it, and StaticInit
 * resets it to zero.
 */
using UnityEngine;

public class Tram : BaseVehicle {

	public static int onTheRoad;

	public override void Init(RoadSegment segment, CarSpec data)
	{
		base.Init(segment, data);
		Tram.onTheRoad++;
	}
	
	public override void BeingDeleted ()
	{
		base.BeingDeleted();
		Tram.onTheRoad--;
	}

    public static new void StaticInit()
	{
		onTheRoad = 0;
	}
	
}
