/*
 * Declares the single call through which handlers receive each pointer event's positions, phase
 * and id.
 */
using UnityEngine;

public abstract class ShowRoomInputBase
{
	public abstract void ProcessInput(Vector3 screenPos, Vector3 worldPos, TouchType type, int pointerId);
}
