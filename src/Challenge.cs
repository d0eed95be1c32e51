/// <summary>
/// What the player has of a challenge.
/// </summary>
public class MissionPlayerData
{
	public int bestScore;
	public int stars;
}

/// <summary>
/// A challenge to play, with what the player has of it.
/// </summary>
public class Challenge
{
	public ChallengeData data;
	public MissionPlayerData playerData;

	public Challenge(ChallengeData data, MissionPlayerData playerData)
	{
		this.data = data;
		this.playerData = playerData;
	}
}
