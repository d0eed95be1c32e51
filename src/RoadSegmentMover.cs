using UnityEngine;

public class RoadSegmentMover : MonoBehaviour {

	private float scalarVelocity = 0;
	private float distanceCovered=0;
	public RoadSegment segment = null; // current segment
	public float		segmentDistanceCovered;	// distance covered in segment
	private bool		linearSegment = false;
	
	// cached values for linear sections
	private float linCos;
	private float linSin;
	private float linStartX;
	private float linStartY;


	// cached so segment.Length() isn't called all over the place here
	private float segmentLength = 0;

	// these are temporary
	public Vector3 temp;

	public float[] xPoints;
	public float[] yPoints;
	public float[] angles;		// angle to top (0) , -90 is right, 90 is left, 180 is bottom
	public int bezNbPoints;

	public Transform myTransform;

	protected float timeSinceContact = 0;


	private bool rotate;

	public delegate void EndOfSegmentsDelegate();
	public EndOfSegmentsDelegate onEndOfSegments;



	public void Init(RoadSegment segment, float distanceInSegment, float speed, bool rotate)
	{
		
		scalarVelocity = speed;
		this.rotate = rotate;
		SetRoadSegment(segment, distanceInSegment);
		myTransform = transform;
	}
	
	
	void FixedUpdate () {
		// stops while paused
		if (BaseVehicle.pausePhysics || segment == null)
				return;
		MoveShitKinetic();
	}
	
	// -- Movement -----------------------------------------
	
	protected void MoveShitKinetic()
	{
		// Loops so one physics step can span several segments; leftover time after finishing a
		// segment moves the car into the next one.
		float timeRemaining = Time.fixedDeltaTime;		// timestep left to process for this FixedUpdate
		Vector3 newPosition = transform.position;		// new position that will be set at end of processing
		 
		do
		{
		
			// stops while paused
			if (BaseVehicle.pausePhysics || segment == null)
					return;

            float timeSpentInSegment = timeRemaining; //by default
			
			// if the car doesn't stay in the same road segment, we stop at the end of the segment
			
			float distanceMoved = scalarVelocity * timeRemaining;
			if (distanceMoved + segmentDistanceCovered > segmentLength)
			{
				// Scales the step by the fraction of distance left so the remaining time carries
				// into the next segment. E.g. 0.5s remaining at speed 4 moves 2, but with 0.5 left
				// in the segment only 0.125s is spent here.
				timeSpentInSegment = timeRemaining * (segmentLength - segmentDistanceCovered) / distanceMoved;
				// Clamps the move so the car stops exactly at the segment end.
				distanceMoved = segmentLength - segmentDistanceCovered;
			}
				
			// -- LINEAR SEGMENT -------
			if (linearSegment)
			{
				// simple linear position
				segmentDistanceCovered += distanceMoved;
				
				newPosition.x = (segmentDistanceCovered * linCos) + linStartX;
				newPosition.y = (segmentDistanceCovered * linSin) + linStartY;
				newPosition.z = myTransform.position.z;
				
			}
			// -- LINEAR SEGMENT -------
			// -- CURVED SEGMENT ------
			else
			{
                // Curve samples are taken every 0.01 units of distance, so distance times 100 is
                // the sample index; 1.237 covered maps to sample 123.
                int startIndex = Mathf.FloorToInt(segmentDistanceCovered * 100f);
				if (startIndex < 0)
					startIndex = 0;
				if (startIndex >= bezNbPoints)
					startIndex = bezNbPoints-1;
				float newSegmentDistance = segmentDistanceCovered + distanceMoved;
				if (newSegmentDistance > segmentLength)
					newSegmentDistance = segmentLength;
                int endIndex = Mathf.FloorToInt(newSegmentDistance * 100f);

                // Clamps to the last sample, since the segment length may round past the sampled
                // points.
                if(endIndex>=bezNbPoints)
					endIndex=bezNbPoints-1;
                
				newPosition.x = xPoints[endIndex];
				newPosition.y = yPoints[endIndex];
				newPosition.z = myTransform.position.z;
				
				// Rotation is only reset when the sampled angle changes, which avoids rebuilding
				// it on straight stretches of a curve.
				if (rotate && angles[startIndex]!=angles[endIndex])
				{
					myTransform.rotation = Quaternion.identity;
					myTransform.Rotate(0, 0, angles[endIndex], Space.World);
				}

                segmentDistanceCovered = newSegmentDistance;
				
			}
			// -- CURVED SEGMENT ------
			
			// They move to the next segment
			if (segmentDistanceCovered >= segmentLength)
				ProcessEndOfSegment();

			// If the car ended its segment, timeSpentInSegment is less than timeRemaining, so the
			// loop runs again on the new segment.
			timeRemaining -= timeSpentInSegment;
		} while(timeRemaining > 0 && segment != null);
		
			
		// A pause raised during an end-of-segments callback leaves the old position in place.
		if(BaseVehicle.pausePhysics)
			return;
		
		transform.position = newPosition;
		
		
	}
	
	
	
	/// <summary>
	/// On the last segment the callback runs before segment is cleared, so it can read the segment;
	/// clearing it stops FixedUpdate from moving the car.
	/// </summary>
	protected void ProcessEndOfSegment()
	{
		if (segment.IsLastSegment())
		{
			if (onEndOfSegments != null)
				onEndOfSegments();
			
			segment = null;  // cancels moving
		}
		else
		{
			SetRoadSegment(segment.GetNextSegment());
		}
	}
	
		
	/// <summary>
	/// Needs a non-null segment; linear segments cache cos, sin and start so the position is start
	/// plus distance along the direction.
	/// </summary>
	public virtual void SetRoadSegment(RoadSegment newSegment, float distanceInSegment=0)
	{
		segment = newSegment;
		
		segmentDistanceCovered = distanceInSegment;

		if (rotate){
			transform.rotation = Quaternion.identity;
			transform.Rotate(0, 0, segment.GetAngleAtStart(), Space.World);
		}		
		
		if (newSegment.GetCurveType() == RoadSegment.RoadCurveType.LINEAR)
		{
			linearSegment = true;
			linCos = newSegment.GetCosAt(0);
			linSin = newSegment.GetSinAt(0);
			linStartX = newSegment.GetStartX();
			linStartY = newSegment.GetStartY();
			segmentLength = newSegment.Length();

		}
		else
		{
			linearSegment = false;
			segmentLength = segment.Length();
			xPoints = segment.GetXArray();
			yPoints = segment.GetYArray();
			angles = segment.GetAngleArray();
			bezNbPoints = segment.GetNbPointsInCurve();
		}
	}
	
	public void ClearSegment()
	{
		segment=null;
	}

	
	
	/// <summary>
	/// A layer sensor only shifts z, leaving x and y to the road movement.
	/// </summary>
	void OnTriggerEnter(Collider collider) {
		if (collider.gameObject.tag == "ChangeLayerSensor")
		{
			float newZ = collider.gameObject.GetComponent<ChangeLayerSensorData>().z;
			if (transform.position.z != newZ)
				transform.Translate(0,0,newZ-transform.position.z);
		}
	}
}
