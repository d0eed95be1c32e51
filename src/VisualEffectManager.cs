/*
 * Places pooled visual effects. Show maps an effect constant to a prefab name in prefabs, takes an
 * object from ObjectPool, restarts its ExpireObject and positions it. Reset sends every live
 * ExpireObject back to the pool. The constants are indices into prefabs, so the two must stay
 * aligned.
 */
using UnityEngine;

public class VisualEffectManager : MonoBehaviour {
	
	public const int EFFECT_STOPWATCH = 0;
	public const int EFFECT_SKIDMARKS = 1;
	public const int EFFECT_SMOKE = 2;
	public const int EXP_BEEP = 3;
	public const int EXP_BRMM = 4;
	public const int EXP_EEK = 5;
	public const int EXP_EXPLETIVES = 6;
	public const int EXP_EXTRA_CAR = 7;
	public const int EXP_RRMMM = 8;
	public const int EXP_THUMP = 9;
	public const int EXP_VROOM = 10;
	public const int EXP_WHAM = 11;
	public const int EXPLOSION_1 = 12;
	public const int SAVE_BY_ANGEL = 13;
	public const int EXP_YEAH = 14;
	public const int EXP_FAB = 15;
	public const int EXP_ROCK_ON = 16;
	public const int EXP_BRILLIANT = 17;
	public const int PLUS_ONE = 18;
	/// <summary>
	/// Numbering jumps from 18 to 22 to match the filler entries in prefabs, so each value is still
	/// its array index.
	/// </summary>
	public const int CLOSE_CALL = 22;
	public const int NEAR_MISS = 23;
	public const int FLAME_TIRE_MARKS = 25;
	public const int NO_CONTROL = 26;
	public const int DOUBLE_TAP_VISUAL = 27;
	public const int UFO_SAVE_FIELD = 28;

	public static VisualEffectManager i;
		
	public const int LOC_ABOVE = 0;
	public const int LOC_BELOW = 1;
	public const int LOC_UNUSED = 10;
	
	/// <summary>
	/// Indexed by the constants above. For example, entry 12 is prefabExplosion for EXPLOSION_1,
	/// and entry 28 is prefabUfoSaveField for UFO_SAVE_FIELD.
	/// </summary>
	private static string[] prefabs = {
		"prefabStopWatch",
		"prefabSkidMarks",
		"prefabSmoke",
		"prefabExpBeep",
		"prefabExpBrmm",
		"prefabExpEek",
		"prefabExpExpletives",
		"prefabExpExtraCar",
		"prefabExpRrmmm",
		"prefabExpThump",
		"prefabExpVroom",
		"prefabExpWham",
		"prefabExplosion",
		"prefabBeamUp",
		"prefabExpYeah",
		"prefabExpFab",
		"prefabExpRockOn",
        "prefabExpBrilliant",
        "prefabPlusOne",
        string.Empty,
        string.Empty,
        string.Empty,
        "prefabExpCloseCall",
        "prefabExpNearMiss",
        string.Empty,
        "prefabSkidMarksFlames",
        "prefabNoSign",
        "prefabDoubleTap",
        "prefabUfoSaveField"
	};
	
	/// <summary>
	/// Called when the scenery is switched, so effects from the old layout do not stay on screen.
	/// </summary>
	public static void Reset()
	{
		// Sends the effects still on screen back to the pool.
		foreach (ExpireObject effect in FindObjectsOfType<ExpireObject>())
			ObjectPool.instance.PoolObject(effect.gameObject);
	}

	// Use this for initialization
	void Awake ()
	{
		i = this;
	}
	
	void Start ()
	{
	}	
	
	
	public GameObject Show(int type, Vector3 position, Quaternion rotation, int location)
	{
		// type must be a valid index into prefabs, or this throws IndexOutOfRangeException. The
		// pooled object must carry an ExpireObject, whose Init is rerun on every reuse.
		GameObject gameObject = ObjectPool.instance.GetObjectForType(prefabs[type]);
		gameObject.GetComponent<ExpireObject>().Init();
		gameObject.transform.position = position;
		gameObject.transform.rotation = rotation;
		
		
		// LOC_ABOVE forces z to -15. LOC_BELOW moves z 0.01 further, so z 0 becomes 0.01. Any
		// other value, such as LOC_UNUSED, keeps the given z.
		switch(location)
		{
			case LOC_ABOVE:
				gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, -15);
				break;
			case LOC_BELOW:
				gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, gameObject.transform.position.z + 0.01f);
				break;
			default:
				break;
		}
		
		return gameObject;
	}
	
	public GameObject ShowAndPlayEZAnim(int type, Vector3 position, Quaternion rotation, int location)
	{
		GameObject o = Show(type, position, rotation, location);
		
		// Plays animation 0 of the effect's PackedSprite, which the prefab must carry.
		if (o != null)
			o.GetComponent<PackedSprite>().PlayAnim(0);
		
		return o;	
	}

}
