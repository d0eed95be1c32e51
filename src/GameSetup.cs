/// <summary>
/// The challenge being played.
/// </summary>
public static class GameSetup
{
	public static Challenge challenge;

	public static bool IsCrash()
	{
		return challenge != null && challenge.data.type == ChallengeType.CRASH;
	}
}
