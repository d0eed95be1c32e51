/*
 * Turns pointer events into car taps and swipes in world space. DOWN stores the time, point and
 * nearest car per pointer; MOVE turns a drag past the threshold into one swipe, and UP turns a
 * short press into a tap or a swipe, each only within 1 s real time of DOWN. All arrays are
 * indexed by pointerId, which must stay below maxPointer.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShowRoomCarInput : ShowRoomInputBase
{
	protected const float TOUCH_DISTANCE_MAX = 1.5f;

	protected float STOP_SWIPE_THRESHOLD = -1f;

	protected float STOP_SWIPE_THRESHOLD_SQUARED = -1f;

	private int MAX_POINTER;

	protected int[] pointerLookup;

	protected ShowRoomCar[] touchedCar;

	protected float[] touchTime;

	protected Vector3[] firstTouchedPoint;

	protected Dictionary<int, float> dicLastTap;

	public ShowRoomCarInput(int maxPointer)
	{
		this.MAX_POINTER = maxPointer;
		this.pointerLookup = new int[this.MAX_POINTER];
		this.touchedCar = new ShowRoomCar[this.MAX_POINTER];
		this.touchTime = new float[this.MAX_POINTER];
		this.firstTouchedPoint = new Vector3[this.MAX_POINTER];
		for (int i = 0; i < this.MAX_POINTER; i++)
		{
			this.pointerLookup[i] = -1;
			this.firstTouchedPoint[i] = default(Vector3);
		}
		for (int j = 0; j < this.MAX_POINTER; j++)
		{
			this.pointerLookup[j] = -1;
		}
		this.dicLastTap = new Dictionary<int, float>();
		float dpi = Screen.dpi;
		if (dpi == 0f)
		{
			Debug.Log("Can't determine DPI, use default value");
			dpi = 150f;
		}
		// The threshold grows as the physical screen height shrinks: 1536 px at 200 dpi is 7.68
		// inches, giving 0.25; 1080 px at 150 dpi is 7.2 inches, giving about 0.267.
		float screenHeightInches = Screen.height / dpi;
		float referenceScale = 7.68f / screenHeightInches;
		this.STOP_SWIPE_THRESHOLD = referenceScale * 0.25f;
		this.STOP_SWIPE_THRESHOLD_SQUARED = this.STOP_SWIPE_THRESHOLD * this.STOP_SWIPE_THRESHOLD;
	}

	public override void ProcessInput(Vector3 screenPos, Vector3 worldPos, TouchType type, int pointerId)
	{
		Vector3 firstPoint = this.firstTouchedPoint[pointerId];
		if (type == TouchType.UP)
		{
			this.pointerLookup[pointerId] = -1;
			if (this.touchedCar[pointerId] != null)
			{
				if (Time.realtimeSinceStartup - this.touchTime[pointerId] < 1f)
				{
					// Under the threshold on both axes is a tap; anything else, even exactly at
					// it, is a swipe. Presses held 1 s or longer do nothing.
					if (Mathf.Abs(worldPos.x - firstPoint.x) < this.STOP_SWIPE_THRESHOLD && Mathf.Abs(worldPos.y - firstPoint.y) < this.STOP_SWIPE_THRESHOLD)
					{
						this.TapCar(this.touchedCar[pointerId]);
					}
					else
					{
						this.SwipeCar(this.touchedCar[pointerId]);
					}
				}
				this.touchedCar[pointerId] = null;
			}
		}
		else if (type == TouchType.MOVE)
		{
			if (this.touchedCar[pointerId] != null)
			{
				if (Mathf.Abs(worldPos.x - firstPoint.x) > this.STOP_SWIPE_THRESHOLD || Mathf.Abs(worldPos.y - firstPoint.y) > this.STOP_SWIPE_THRESHOLD)
				{
					if (Time.realtimeSinceStartup - this.touchTime[pointerId] < 1f)
					{
						this.SwipeCar(this.touchedCar[pointerId]);
					}
					// Clearing the car ends the gesture, so the later UP neither taps nor swipes
					// again.
					this.touchedCar[pointerId] = null;
				}
			}
		}
		else if (type == TouchType.DOWN)
		{
			// DOWN keeps the point and the car nearest to it within TOUCH_DISTANCE_MAX, which UP
			// and MOVE then act on.
			this.touchTime[pointerId] = Time.realtimeSinceStartup;
			this.pointerLookup[pointerId] = pointerId;
			this.firstTouchedPoint[pointerId] = worldPos;
			this.touchedCar[pointerId] = this.GetNearestCar(worldPos);
		}
	}

	protected ShowRoomCar GetNearestCar(Vector3 worldPos)
	{
		ShowRoomCar nearest = null;
		float nearestDistance = ShowRoomCarInput.TOUCH_DISTANCE_MAX;
		foreach (ShowRoomCar car in ShowRoomManager.ins.cars)
		{
			// The Vector2 cast drops z; a car must be active and strictly nearer than 1.5 and than
			// earlier matches, so ties keep the first car.
			float distance = ((Vector2)(car.GetCenter() - worldPos)).magnitude;
			if (car.gameObject.activeInHierarchy && distance < nearestDistance)
			{
				nearest = car;
				nearestDistance = distance;
			}
		}
		return nearest;
	}

	protected void TapCar(ShowRoomCar c)
	{
		int instanceID = c.GetInstanceID();
		this.dicLastTap[instanceID] = Time.realtimeSinceStartup;
		ShowRoomManager.ins.OnCarTap(c);
	}

	protected void SwipeCar(ShowRoomCar c)
	{
		if (c != null)
		{
			ShowRoomManager.ins.OnCarSwipe(c);
		}
	}
}
