/*
 * One pickable entry bound to a showroom stall number: on enable it shows that stall's car name
 * and sprite, or hides itself when no car holds the stall; a click reports that car.
 */
using UnityEngine;

public class ReplaceCarItem : MonoBehaviour
{
	public int stallNumber;

	public UILabel labelName;

	public UISprite sprite;

	private void OnEnable()
	{
		CarDefinition carDef = CarDefinitionMaster.GetCarDefByShowroomStallNumber(this.stallNumber);
		if (carDef == null)
		{
			base.gameObject.SetActive(false);
		}
		else
		{
			this.labelName.text = carDef.data.name;
			this.sprite.spriteName = carDef.data.spriteName;
		}
	}

	private void OnClick()
	{
		DialogSelectShowroomCar.CarSelected(CarDefinitionMaster.GetCarDefByShowroomStallNumber(this.stallNumber));
	}
}
