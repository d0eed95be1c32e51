/// <summary>
/// The game's challenges, in their worlds.
/// </summary>
public static class ChallengeMaster
{
	private static ChallengeData[] challenges = new ChallengeData[]
	{
		Data("downtown_1", LevelData.Level.DOWNTOWN, ChallengeType.SURVIVE, 1, 1, "Rush hour", 45, 10, 20, 30),
		Data("downtown_2", LevelData.Level.DOWNTOWN, ChallengeType.CRASH, 1, 2, "Fender benders", 60, 5, 10, 15),
		Data("freeway_1", LevelData.Level.FREEWAY, ChallengeType.SURVIVE, 2, 1, "Fast lane", 45, 15, 30, 45),
		Data("freeway_2", LevelData.Level.FREEWAY, ChallengeType.CRASH, 2, 2, "Pile-up", 60, 10, 20, 30)
	};

	private static ChallengeData Data(string id, LevelData.Level map, ChallengeType type, int world, int order, string name, int timer, params int[] goals)
	{
		ChallengeData data = new ChallengeData(id, map, type);
		data.world = world;
		data.order = order;
		data.name = name;
		data.timer = timer;
		data.goals = goals;
		return data;
	}

	/// <summary>
	/// The index-th challenge of the world (from 0), with the player's data for it; null when the
	/// world has no such challenge.
	/// </summary>
	public static Challenge GetChallenge(int world, int index)
	{
		foreach (ChallengeData data in challenges)
		{
			if (data.world == world && index-- == 0)
				return new Challenge(data, PlayerData.i.GetMissionData(data.id));
		}
		return null;
	}
}
