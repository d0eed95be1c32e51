using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A piece of road from this object's position to end: straight, or a cubic Bézier curve through
/// the two handles. Segments chain through nextSegment. Angles are in degrees: 0 is up, 90 left,
/// -90 right and 180 down.
/// </summary>
public class RoadSegment : MonoBehaviour
{
	public enum RoadCurveType
	{
		LINEAR,
		BEZIER
	}

	// steps of the curve's parameter walked to measure it
	private const int CURVE_STEPS = 10000;

	public RoadCurveType curveType;

	public Vector3 end;

	public Vector3 startHandle;

	public Vector3 endHandle;

	public RoadSegment nextSegment;

	private float length = -1;

	// a curve, sampled every 0.01 of distance along it; the last sample is the end
	private float[] xPoints;
	private float[] yPoints;
	private float[] angles;

	public bool IsLastSegment()
	{
		return nextSegment == null;
	}

	public RoadSegment GetNextSegment()
	{
		return nextSegment;
	}

	public RoadCurveType GetCurveType()
	{
		return curveType;
	}

	public float GetStartX()
	{
		return transform.position.x;
	}

	public float GetStartY()
	{
		return transform.position.y;
	}

	public float Length()
	{
		if (length < 0)
			Measure();
		return length;
	}

	public float[] GetXArray()
	{
		Length();
		return xPoints;
	}

	public float[] GetYArray()
	{
		Length();
		return yPoints;
	}

	public float[] GetAngleArray()
	{
		Length();
		return angles;
	}

	public int GetNbPointsInCurve()
	{
		return GetXArray().Length;
	}

	public float GetAngleAtStart()
	{
		return curveType == RoadCurveType.LINEAR ? AngleOf(end - transform.position) : GetAngleArray()[0];
	}

	// direction of travel at that distance along the segment, as cos and sin
	public float GetCosAt(float distance)
	{
		return -Mathf.Sin(AngleAt(distance) * Mathf.Deg2Rad);
	}

	public float GetSinAt(float distance)
	{
		return Mathf.Cos(AngleAt(distance) * Mathf.Deg2Rad);
	}

	private float AngleAt(float distance)
	{
		if (curveType == RoadCurveType.LINEAR)
			return GetAngleAtStart();
		return angles[Mathf.Clamp(Mathf.FloorToInt(distance * 100f), 0, GetNbPointsInCurve() - 1)];
	}

	private static float AngleOf(Vector3 direction)
	{
		return Mathf.Atan2(-direction.x, direction.y) * Mathf.Rad2Deg;
	}

	private void Measure()
	{
		Vector3 p0 = transform.position;
		if (curveType == RoadCurveType.LINEAR)
		{
			length = new Vector2(end.x - p0.x, end.y - p0.y).magnitude;
			return;
		}
		// walks the curve in small steps, keeping a sample each time 0.01 more of it is covered
		List<float> x = new List<float>(), y = new List<float>(), a = new List<float>();
		Vector3 last = p0;
		double covered = 0;
		for (int i = 0; i <= CURVE_STEPS; i++)
		{
			float t = i / (float)CURVE_STEPS, u = 1 - t;
			Vector3 p = u * u * u * p0 + 3 * u * u * t * startHandle + 3 * u * t * t * endHandle + t * t * t * end;
			Vector3 tangent = 3 * u * u * (startHandle - p0) + 6 * u * t * (endHandle - startHandle) + 3 * t * t * (end - endHandle);
			float step = new Vector2(p.x - last.x, p.y - last.y).magnitude;
			while (covered + step >= x.Count / 100.0)
			{
				Vector3 sample = Vector3.Lerp(last, p, step > 0 ? (float)((x.Count / 100.0 - covered) / step) : 0);
				x.Add(sample.x);
				y.Add(sample.y);
				a.Add(AngleOf(tangent));
			}
			covered += step;
			last = p;
		}
		length = (float)covered;
		int count = Mathf.FloorToInt(length * 100) + 1;
		while (x.Count < count)
		{
			x.Add(end.x);
			y.Add(end.y);
			a.Add(a[a.Count - 1]);
		}
		xPoints = x.GetRange(0, count).ToArray();
		yPoints = y.GetRange(0, count).ToArray();
		angles = a.GetRange(0, count).ToArray();
		xPoints[count - 1] = end.x;
		yPoints[count - 1] = end.y;
	}
}
