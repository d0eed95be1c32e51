/// <summary>
/// A vehicle whose PackedSprite, on the same object, GetSprite returns.
/// </summary>
public class Car : BaseVehicle
{
	public PackedSprite GetSprite()
	{
		return GetComponent<PackedSprite>();
	}
}
