/*
 * Idle state of the showroom: a car tap pushes CarSelected with that car, arrows and background
 * swipes change page and push Scrolling, and the back button or Escape leaves the scene through
 * GoBack.
 */
using System;
using UnityEngine;

[Serializable]
public class ShowRoomManager_Default : FSMState
{
	[NonSerialized]
	public ShowRoomManager parent;

	public ShowRoomManager_Default(ShowRoomManager parent)
	{
		this.parent = parent;
		parent.onLeftArrow.Add(this, this.OnLeftArrow);
		parent.onRightArrow.Add(this, this.OnRightArrow);
		parent.onCarTap.Add(this, this.OnCarTap);
		parent.Vector3groundSwipe.Add(this, this.Vector3groundSwipe);
		parent.Vector3Button.Add(this, this.Vector3Button);
	}

	public override void OnEnter()
	{
		this.parent.goCarDescription.SetActive(false);
	}

	public override void OnUpdate()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			this.parent.GoBack();
		}
	}

	public override void Reason()
	{
	}

	public override void OnExit()
	{
	}

	public void Vector3groundSwipe(int dir)
	{
		// The page changes before Scrolling is pushed, so isScrolling is already true when that
		// state first checks it; a dir of 0 counts as previous.
		if (dir > 0)
		{
			ShowRoomCameraController.NextPage();
		}
		else
		{
			ShowRoomCameraController.PreviousPage();
		}
		this.parent.PushState(this.parent.stateScrolling);
	}

	public void OnCarTap(ShowRoomCar car)
	{
		this.parent.PushState(this.parent.stateCarSelected, car);
	}

	public void OnLeftArrow()
	{
		ShowRoomCameraController.PreviousPage();
		this.parent.PushState(this.parent.stateScrolling);
	}

	public void OnRightArrow()
	{
		ShowRoomCameraController.NextPage();
		this.parent.PushState(this.parent.stateScrolling);
	}

	public void Vector3Button()
	{
		this.parent.GoBack();
	}
}
