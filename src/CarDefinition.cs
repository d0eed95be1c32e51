/// <summary>
/// What the player has of a car.
/// </summary>
public class CarPlayerData
{
	/// <summary>
	/// The stall the car stands in, 0 while it is not in the showroom.
	/// </summary>
	public int showroomStallNumber;

	public int upgradeLevel;
}

/// <summary>
/// A car, with what the player has of it.
/// </summary>
public class CarDefinition
{
	public CarSpec data;

	public CarDefinition(CarSpec data)
	{
		this.data = data;
	}

	public CarPlayerData pd
	{
		get
		{
			return PlayerData.i.GetCarData(this.data.carId);
		}
	}

	public bool isInShowRoom
	{
		get
		{
			return this.pd.showroomStallNumber > 0;
		}
	}

	public bool HasUpgrades()
	{
		return this.data.upgrades > 0;
	}

	public bool HasUpgradeAvailable()
	{
		return this.pd.upgradeLevel < this.data.upgrades;
	}

	public int CurrentUpgradeLevel()
	{
		return this.pd.upgradeLevel;
	}
}
