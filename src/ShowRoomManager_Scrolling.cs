/*
 * Waits out a page scroll: Reason pops back to the pushing state once isScrolling turns false,
 * ignoring taps and arrows meanwhile.
 */
using System;

[Serializable]
public class ShowRoomManager_Scrolling : FSMState
{
	[NonSerialized]
	public ShowRoomManager parent;

	public ShowRoomManager_Scrolling(ShowRoomManager parent)
	{
		this.parent = parent;
	}

	public override void OnEnter()
	{
	}

	public override void OnUpdate()
	{
	}

	public override void Reason()
	{
		if (!ShowRoomCameraController.isScrolling)
		{
			this.parent.PopState();
		}
	}

	public override void OnExit()
	{
	}
}
