/// <summary>
/// GameSetup.IsCrash tests for CRASH.
/// </summary>
public enum ChallengeType
{
	SURVIVE,
	CRASH
}
