/// <summary>
/// The game's cars, and the showroom's stalls, numbered from 1.
/// </summary>
public static class CarDefinitionMaster
{
	/// <summary>
	/// Stall numbers run from 1, because a stall number of 0 in CarPlayerData means the car is
	/// outside the showroom.
	/// </summary>
	public const int SHOWROOM_STALLS = 3;

	/// <summary>
	/// Each car has its own parkingNumber from 1 to 8, so GetCarDefByParkingNumber finds at most
	/// one car.
	/// </summary>
	public static CarDefinition[] cars = new CarDefinition[]
	{
		Car("taxi", "Taxi", 1, 2, 3f, "Yellow, fast, and always in a hurry."),
		Car("police", "Police car", 2, 2, 3.5f, "It hears every siren in town."),
		Car("icecream", "Ice cream truck", 3, 1, 2f, "Plays its tune on every corner."),
		Car("ambulance", "Ambulance", 4, 0, 3.5f, string.Empty),
		Car("banktruck", "Bank truck", 5, 1, 2f, "Heavy with coins."),
		Car("rickshaw", "Rickshaw", 6, 0, 1.5f, "Pedals its way through traffic."),
		Car("lawnmower", "Lawn mower", 7, 0, 1f, "Cuts the grass, and the corners."),
		Car("bulldozer", "Bulldozer", 8, 2, 1f, "Nothing stands in its way.")
	};

	/// <summary>
	/// A car's sprite name is always its id.
	/// </summary>
	private static CarDefinition Car(string id, string name, int parkingNumber, int upgrades, float speed, string description)
	{
		CarSpec spec = new CarSpec();
		spec.carId = id;
		spec.name = name;
		spec.spriteName = id;
		spec.parkingNumber = parkingNumber;
		spec.upgrades = upgrades;
		spec.speed = speed;
		spec.description = description;
		return new CarDefinition(spec);
	}

	/// <summary>
	/// Gives the first car, in array order, whose player data names that stall; with 0 this is the
	/// first car outside the showroom. Each car checked gets a player record if it had none.
	/// </summary>
	public static CarDefinition GetCarDefByShowroomStallNumber(int stallNumber)
	{
		foreach (CarDefinition car in CarDefinitionMaster.cars)
		{
			if (car.pd.showroomStallNumber == stallNumber)
			{
				return car;
			}
		}
		return null;
	}

	public static CarDefinition GetCarDefByParkingNumber(int parkingNumber)
	{
		foreach (CarDefinition car in CarDefinitionMaster.cars)
		{
			if (car.data.parkingNumber == parkingNumber)
			{
				return car;
			}
		}
		return null;
	}

	public static bool SpaceLeftInShowroom()
	{
		return CarDefinitionMaster.FreeStall() > 0;
	}

	/// <summary>
	/// Places the car in the lowest free stall.
	/// </summary>
	public static void MoveToShowroom(CarDefinition car)
	{
		// When every stall is taken, FreeStall gives 0, which leaves the car outside the showroom;
		// SpaceLeftInShowroom can be checked first.
		car.pd.showroomStallNumber = CarDefinitionMaster.FreeStall();
	}

	public static void RemoveFromShowroom(CarDefinition car)
	{
		car.pd.showroomStallNumber = 0;
	}

	/// <summary>
	/// The lowest stall with no car, or 0 when the showroom is full.
	/// </summary>
	private static int FreeStall()
	{
		// Searches upward from 1: with cars in stalls 1 and 3, it returns 2.
		for (int stall = 1; stall <= CarDefinitionMaster.SHOWROOM_STALLS; stall++)
		{
			if (CarDefinitionMaster.GetCarDefByShowroomStallNumber(stall) == null)
			{
				return stall;
			}
		}
		return 0;
	}
}
