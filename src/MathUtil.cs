using UnityEngine;

public static class MathUtil
{
	public static float radToDeg(float radians)
	{
		// π radians give 180 degrees.
		return radians * Mathf.Rad2Deg;
	}
}
