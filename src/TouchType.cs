/// <summary>
/// The three phases of a touch: pressed down, moved while held, and released.
/// </summary>
public enum TouchType
{
	DOWN,
	MOVE,
	UP
}
