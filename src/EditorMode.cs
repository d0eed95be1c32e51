/*
 * Holds debug switches for car injection, events, collisions and road display, read through static
 * getters from the last EditorMode to run Awake. With no instance, or with editing off, each
 * getter returns its fixed default instead. Outside testing builds, Awake forces editing off.
 */
using UnityEngine;

public class EditorMode : MonoBehaviour
{
	private static EditorMode ins;

	private const bool default_canInjectCars 	= true;
	private const bool default_runEvents 		= true;
	private const bool default_ignoreCollision 	= false;

	/// <summary>
	/// Master switch: unless true, the underscore flags below are never read.
	/// </summary>
	public bool editing;
	public bool _canInjectCars 	= default_canInjectCars;
	public bool _runEvents = default_runEvents;
	public bool _ignoreCollision = default_ignoreCollision;
	public bool _showRoads;
	public bool _showRoadHandles;


	void Awake()
	{
		ins = this;
		if (!AppSettings.TESTING)
			editing = false;
	}

	public static bool CanInjectCars()
	{
		if (ins == null || !ins.editing)
			return default_canInjectCars;

		return ins._canInjectCars;
	}

	public static bool CanRunEvents()
	{
		if (ins == null || !ins.editing)
			return default_runEvents;

		return ins._runEvents;
	}

	public static bool AreCollisionsIgnored()
	{
		if (ins == null || !ins.editing)
			return default_ignoreCollision;

		return ins._ignoreCollision;
	}

	public static bool AreRoadShown()
	{
		if (ins == null || !ins.editing)
			return false;

		return ins._showRoads;
	}

	public static bool AreRoadHandleShown()
	{
		if (ins == null || !ins.editing)
			return false;

		return ins._showRoadHandles;
	}
}
