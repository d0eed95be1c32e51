/// <summary>
/// A challenge of the game: its map, its rules and its traffic.
/// </summary>
public class ChallengeData
{
	public string id;
	public LevelData.Level map;
	public ChallengeType type;

	public string name;
	public int world;
	public int order;
	/// <summary>
	/// Both prefab names default to empty rather than null.
	/// </summary>
	public string roadsPrefabName = string.Empty;
	public string propsPrefab = string.Empty;
	/// <summary>
	/// ChallengeMaster replaces this with three rising values, such as 10, 20, 30.
	/// </summary>
	public int[] goals = new int[3];
	public int timer;

	public string assassinCar;
	public float assassinRatioStart;
	public float injectionTimer;
	public int carsOnRoadInitial;
	public float carsOnRoadIncreaseTimerNormal;
	public float multiCarInjectionChance;
	public int bonusTarget;
	public int bonusIncrement;
	/// <summary>
	/// A factor of 1 leaves speeds as they are.
	/// </summary>
	public float speedFactor = 1;
	public string useSpecificCars;
	public string events = string.Empty;

	/// <summary>
	/// Only id, map and type are set here; every other field keeps its default until it is
	/// assigned.
	/// </summary>
	public ChallengeData(string id, LevelData.Level map, ChallengeType type)
	{
		this.id = id;
		this.map = map;
		this.type = type;
	}
}
