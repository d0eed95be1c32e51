using UnityEngine;

public static class CameraUtil
{
	/// <summary>
	/// The screen's height spans twice the orthographic size of the camera.
	/// </summary>
	public static float ScreenSizeToWorldSize(Camera camera, float pixels)
	{
		return pixels * 2f * camera.orthographicSize / Screen.height;
	}
}
