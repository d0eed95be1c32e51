/*
 * Holds the player's stats, settings and per-car and per-mission records in one shared instance,
 * and makes a blank record the first time an id is asked for.
 */
using System.Collections.Generic;

public enum StatType
{
	COLLECTORS_CLUB_VISITS
}

/// <summary>
/// What the game keeps of the player: stats, settings, and what the player has of each car and
/// mission.
/// </summary>
public class PlayerData
{
	public static PlayerData i = new PlayerData();

	public bool showroomTutorialShown;

	public bool musicActive = true;

	public bool sfxActive = true;

	public Dictionary<StatType, float> stats = new Dictionary<StatType, float>();

	private Dictionary<string, CarPlayerData> cars = new Dictionary<string, CarPlayerData>();

	private Dictionary<string, MissionPlayerData> missions = new Dictionary<string, MissionPlayerData>();

	public void incStat(StatType type, float value)
	{
		float current;
		// A stat that is missing reads as 0, so the first incStat with value 1 stores 1.
		this.stats.TryGetValue(type, out current);
		this.stats[type] = current + value;
	}

	public CarPlayerData GetCarData(string carId)
	{
		// Looking up an unknown id adds an empty record, so this never returns null.
		if (!this.cars.ContainsKey(carId))
		{
			this.cars[carId] = new CarPlayerData();
		}
		return this.cars[carId];
	}

	public MissionPlayerData GetMissionData(string challengeId)
	{
		if (!this.missions.ContainsKey(challengeId))
		{
			this.missions[challengeId] = new MissionPlayerData();
		}
		return this.missions[challengeId];
	}
}
