using UnityEngine;

/// <summary>
/// The car standing on one parking spot or showroom stall: a showroom stall holds the car placed in
/// it, a parking spot the car with its parking number. An empty stall hides its car.
/// </summary>
public class ShowRoomCar : MonoBehaviour
{
	public enum Location
	{
		Showroom,
		Parking
	}

	public ParkingSpot stall;

	public UISprite sprite;

	public CarDefinition carDef;

	public ShowRoomCar.Location location
	{
		get
		{
			return (!this.stall.showroom) ? ShowRoomCar.Location.Parking : ShowRoomCar.Location.Showroom;
		}
	}

	public CarSpec spec
	{
		get
		{
			return (this.carDef == null) ? null : this.carDef.data;
		}
	}

	private void Start()
	{
		ShowRoomManager.ins.cars.Add(this);
		this.UpdateModel();
	}

	public Vector3 GetCenter()
	{
		return base.transform.position;
	}

	public void UpdateModel()
	{
		if (this.location == ShowRoomCar.Location.Showroom)
		{
			this.carDef = CarDefinitionMaster.GetCarDefByShowroomStallNumber(this.stall.number);
		}
		else
		{
			this.carDef = CarDefinitionMaster.GetCarDefByParkingNumber(this.stall.number);
		}
		base.gameObject.SetActive(this.carDef != null);
		if (this.carDef != null)
		{
			base.transform.position = this.stall.GetCarAnchor();
			base.transform.rotation = Quaternion.Euler(0f, 0f, this.stall.GetDirection());
			this.sprite.spriteName = this.carDef.data.spriteName;
		}
	}
}
