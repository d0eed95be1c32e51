using UnityEngine;

public class ReplaceCarItem : MonoBehaviour
{
	public int stallNumber;

	public UILabel labelName;

	public UISprite sprite;

	private void OnEnable()
	{
		// Slots with no car in their stall hide themselves each time they are enabled.
		CarDefinition carDefByShowroomStallNumber = CarDefinitionMaster.GetCarDefByShowroomStallNumber(this.stallNumber);
		if (carDefByShowroomStallNumber == null)
		{
			base.gameObject.SetActive(false);
		}
		else
		{
			this.labelName.text = carDefByShowroomStallNumber.data.name;
			this.sprite.spriteName = carDefByShowroomStallNumber.data.spriteName;
		}
	}

	private void OnClick()
	{
		DialogSelectShowroomCar.CarSelected(CarDefinitionMaster.GetCarDefByShowroomStallNumber(this.stallNumber));
	}
}
