public class LevelData
{
	// the maps
	public enum Level
	{
		DOWNTOWN,
		FREEWAY
	}
}
