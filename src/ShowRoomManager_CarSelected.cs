/*
 * State shown while one car is selected; PushState passes the car as user data. OnEnter fills the
 * description panel and tweens the car camera to ortho size 0.4 near the car, and OnExit hides the
 * panel and tweens back to size 1 at the current page. Picking another car by tap or arrow pops
 * this state and pushes it again with that car, so exit and enter run in turn.
 */
using I2.Loc;
using System;
using UnityEngine;

public class ShowRoomManager_CarSelected : FSMState
{
	[NonSerialized]
	public ShowRoomManager parent;

	private Vector3 defaultShowRoomButtonPosition;

	private Vector3 zeroedShowRoomButtonPosition;

	private static float animationTime = 0.3f;

	private ShowRoomCar currentSelection;

	public ShowRoomManager_CarSelected(ShowRoomManager parent)
	{
		this.parent = parent;
		// The button position is read once, when the manager's Start builds this state; the zeroed
		// copy keeps only y, moving the button to x = 0 when the upgrade button is hidden.
		this.defaultShowRoomButtonPosition = parent.carDescription_ButtonShowRoom.transform.position;
		this.zeroedShowRoomButtonPosition = new Vector3(0f, this.defaultShowRoomButtonPosition.y, 0f);
		parent.Vector3groundTap.Add(this, this.Vector3groundTap);
		parent.onCarTap.Add(this, this.OnCarTap);
		parent.onLeftArrow.Add(this, this.OnArrowLeft);
		parent.onRightArrow.Add(this, this.OnArrowRight);
		parent.onShowroomButton.Add(this, this.OnShowroomButton);
		parent.Vector3Button.Add(this, this.Vector3Button);
	}

	public override void OnEnter(object userData)
	{
		Debug.Log("State car selected");
		ShowRoomCar showRoomCar = (ShowRoomCar)userData;
		this.currentSelection = showRoomCar;
		this.parent.goCarDescription.SetActive(true);
		this.UpdateCarDescriptionUI();
		TweenOrthoSize.Begin(this.parent.carCamera.gameObject, ShowRoomManager_CarSelected.animationTime, 0.4f);
		Vector3 cameraTarget = showRoomCar.GetCenter() + this.parent.zoomedCameraOffset;
		// Only y is clamped, e.g. a car centre at y 2.5 with a limit of 2 gives 2; the target is
		// then scaled by half the manualHeight, so 768 turns (1, 2, 0) into (384, 768, 0).
		cameraTarget.y = Mathf.Clamp(cameraTarget.y, -this.parent.cameraMaxYDisplacement, this.parent.cameraMaxYDisplacement);
		TweenPosition.Begin(this.parent.carCamera.gameObject, ShowRoomManager_CarSelected.animationTime, cameraTarget * this.parent.carUIRoot.manualHeight / 2f);
	}

	private void UpdateCarDescriptionUI()
	{
		// A car with no definition gets no panel at all.
		if (this.currentSelection.carDef == null)
		{
			this.parent.goCarDescription.SetActive(false);
			return;
		}
		string localizedCarName = this.currentSelection.spec.localizedCarName;
		string localizedDescription = this.currentSelection.spec.localizedDescription;
		this.parent.carDescription_Name.text = localizedCarName;
		if (!string.IsNullOrEmpty(localizedDescription))
		{
			// Details always start with the parking number, e.g. "(#12) ", then the description if
			// there is one.
			this.parent.carDescription_Details.text = "(#" + this.currentSelection.spec.parkingNumber + ") " + localizedDescription;
		}
		else
		{
			this.parent.carDescription_Details.text = "(#" + this.currentSelection.spec.parkingNumber + ") ";
		}
		// The upgrade label shows the next level, current + 1, and the showroom button keeps its
		// default place beside it.
		if (this.currentSelection.carDef.HasUpgrades() && this.currentSelection.carDef.HasUpgradeAvailable())
		{
			this.parent.carDescription_ButtonUpgrade.gameObject.SetActive(true);
			this.parent.carDescription_ButtonUpgrade.label.text = StringExtensions.Format(ScriptLocalization.CollectorClub_ButtonUpgrade, this.currentSelection.carDef.CurrentUpgradeLevel() + 1);
			this.parent.carDescription_ButtonShowRoom.gameObject.SetActive(true);
			this.parent.carDescription_ButtonShowRoom.transform.position = this.defaultShowRoomButtonPosition;
		}
		else
		{
			this.parent.carDescription_ButtonUpgrade.gameObject.SetActive(false);
			this.parent.carDescription_ButtonShowRoom.gameObject.SetActive(true);
			this.parent.carDescription_ButtonShowRoom.transform.position = this.zeroedShowRoomButtonPosition;
		}
		// A stall number above 0 means the car is in the showroom, so the name gets a suffix and
		// the button offers removal.
		if (this.currentSelection.carDef.pd.showroomStallNumber > 0)
		{
			this.parent.carDescription_Name.text += " " + ScriptLocalization.CollectorClub_PostfixInShowroom;
			this.parent.carDescription_ButtonShowRoom.label.text = ScriptLocalization.CollectorClub_ButtonShowroomRemove;
		}
		else
		{
			this.parent.carDescription_ButtonShowRoom.label.text = ScriptLocalization.CollectorClub_ButtonSendToShowroom;
		}
	}

	public override void OnUpdate()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			this.ReturnToPreviousState();
		}
	}

	public override void Reason()
	{
	}

	public override void OnExit()
	{
		this.parent.goCarDescription.SetActive(false);
		TweenOrthoSize.Begin(this.parent.carCamera.gameObject, ShowRoomManager_CarSelected.animationTime, 1f);
		TweenPosition.Begin(this.parent.carCamera.gameObject, ShowRoomManager_CarSelected.animationTime, ShowRoomCameraController.GetDefaultPagePosition());
	}

	private void ReturnToPreviousState()
	{
		this.parent.PopState();
	}

	public void Vector3groundTap()
	{
		this.ReturnToPreviousState();
	}

	public void Vector3Button()
	{
		this.ReturnToPreviousState();
	}

	public void OnArrowRight()
	{
		if (this.currentSelection.location == ShowRoomCar.Location.Showroom)
		{
			this.SelectNextCarInShowroom(1);
		}
		else
		{
			this.SelectNextCarInParking(1);
		}
	}

	public void OnArrowLeft()
	{
		if (this.currentSelection.location == ShowRoomCar.Location.Showroom)
		{
			this.SelectNextCarInShowroom(-1);
		}
		else
		{
			this.SelectNextCarInParking(-1);
		}
	}

	public void SelectNextCarInParking(int direction)
	{
		ShowRoomCar[] cars = UnityEngine.Object.FindObjectsOfType<ShowRoomCar>();
		ShowRoomCar nextCar = null;
		int parkingNumber = this.currentSelection.spec.parkingNumber;
		// Keeps the parking car with the smallest number above the current one, or the largest
		// below: from 5 with parked cars 2, 7 and 9, right gives 7 and left gives 2; at either end
		// nothing is found and the selection stays.
		for (int i = 0; i < cars.Length; i++)
		{
			ShowRoomCar car = cars[i];
			if (car.location == ShowRoomCar.Location.Parking)
			{
				if (direction > 0 && car.spec.parkingNumber > parkingNumber)
				{
					if (nextCar == null || car.spec.parkingNumber < nextCar.spec.parkingNumber)
					{
						nextCar = car;
					}
				}
				else if (direction < 0 && car.spec.parkingNumber < parkingNumber && (nextCar == null || car.spec.parkingNumber > nextCar.spec.parkingNumber))
				{
					nextCar = car;
				}
			}
		}
		if (nextCar != null)
		{
			this.parent.PopState();
			this.parent.PushState(this, nextCar);
		}
	}

	public void SelectNextCarInShowroom(int direction)
	{
		ShowRoomCar[] cars = UnityEngine.Object.FindObjectsOfType<ShowRoomCar>();
		ShowRoomCar nextCar = null;
		int showroomStallNumber = this.currentSelection.carDef.pd.showroomStallNumber;
		// Same search as in the parking, ordered by showroom stall number among cars standing in
		// the showroom.
		for (int i = 0; i < cars.Length; i++)
		{
			ShowRoomCar car = cars[i];
			if (car.location == ShowRoomCar.Location.Showroom)
			{
				if (direction > 0 && car.carDef.pd.showroomStallNumber > showroomStallNumber)
				{
					if (nextCar == null || car.carDef.pd.showroomStallNumber < nextCar.carDef.pd.showroomStallNumber)
					{
						nextCar = car;
					}
				}
				else if (direction < 0 && car.carDef.pd.showroomStallNumber < showroomStallNumber && (nextCar == null || car.carDef.pd.showroomStallNumber > nextCar.carDef.pd.showroomStallNumber))
				{
					nextCar = car;
				}
			}
		}
		if (nextCar != null)
		{
			this.parent.PopState();
			this.parent.PushState(this, nextCar);
		}
	}

	public void OnCarTap(ShowRoomCar car)
	{
		// Even the same car is popped and pushed again, replaying the exit and enter tweens.
		this.parent.PopState();
		this.parent.PushState(this, car);
	}

	public void OnShowroomButton()
	{
		if (this.currentSelection == null)
		{
			return;
		}
		// Adds the car if there is space, removes it if it is in, or hides the panel and opens the
		// replace dialog when the showroom is full.
		if (!this.currentSelection.carDef.isInShowRoom)
		{
			if (CarDefinitionMaster.SpaceLeftInShowroom())
			{
				CarDefinitionMaster.MoveToShowroom(this.currentSelection.carDef);
				ShowroomMessage.ShowMessage(ScriptLocalization.CollectorClub_MessageAdded);
			}
			else
			{
				this.parent.goCarDescription.SetActive(false);
				DialogSelectShowroomCar.Show(this.OnReplaceDialogCompleted);
			}
		}
		else
		{
			CarDefinitionMaster.RemoveFromShowroom(this.currentSelection.carDef);
			// A car standing in a showroom spot leaves the selection after removal; one viewed in
			// the parking stays selected.
			if (this.currentSelection.location == ShowRoomCar.Location.Showroom)
			{
				this.parent.PopState();
			}
			ShowroomMessage.ShowMessage(ScriptLocalization.CollectorClub_MessageRemoved);
		}
		// Runs on every path, also right after the replace dialog opens, so models and buttons
		// reflect the change at once.
		this.parent.UpdateCarsInShowroom();
		this.UpdateCarDescriptionUI();
	}

	private void OnReplaceDialogCompleted(DialogResponse response, CarDefinition selectedCar)
	{
		this.parent.goCarDescription.SetActive(true);
		if (selectedCar != null)
		{
			// The chosen car is removed first, freeing its stall for the selection; a null choice
			// changes nothing but still refreshes.
			CarDefinitionMaster.RemoveFromShowroom(selectedCar);
			CarDefinitionMaster.MoveToShowroom(this.currentSelection.carDef);
			ShowroomMessage.ShowMessage(ScriptLocalization.CollectorClub_MessageReplaced);
		}
		this.parent.UpdateCarsInShowroom();
		this.UpdateCarDescriptionUI();
	}
}
