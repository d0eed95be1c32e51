/// <summary>
/// A car of the game: its names, its sprite, its number in the Collectors Club's parking, how many
/// upgrade levels it has and its speed on the road.
/// </summary>
public class CarSpec
{
	public string carId;

	public string name;

	public string spriteName;

	public int parkingNumber;

	public string description;

	public int upgrades;

	public float speed;

	public string localizedCarName
	{
		get
		{
			return this.name;
		}
	}

	public string localizedDescription
	{
		get
		{
			return this.description;
		}
	}
}
