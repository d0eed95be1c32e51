/*
 * Moves straight to the default state the first time Reason runs, with empty enter, update and
 * exit.
 */
using System;

[Serializable]
public class ShowRoomManager_Init : FSMState
{
	[NonSerialized]
	public ShowRoomManager parent;

	public override void OnEnter()
	{
	}

	public override void OnUpdate()
	{
	}

	public override void Reason()
	{
		this.parent.GoToState(this.parent.stateDefault);
	}

	public override void OnExit()
	{
	}
}
