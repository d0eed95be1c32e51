using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A stack of states whose top is the current one: Update runs its OnUpdate, and LateUpdate its
/// Reason, each frame.
/// </summary>
public class FSMSystem : MonoBehaviour
{
	private List<FSMState> stack = new List<FSMState>();

	public FSMState CurrentState
	{
		get
		{
			return (this.stack.Count != 0) ? this.stack[this.stack.Count - 1] : null;
		}
	}

	/// <summary>
	/// The first state added becomes the current one and is entered.
	/// </summary>
	public void AddState(FSMState state)
	{
		if (this.CurrentState == null)
		{
			this.PushState(state);
		}
	}

	/// <summary>
	/// Enters the state on top of the current one, which stays below it.
	/// </summary>
	public void PushState(FSMState state, object userData = null)
	{
		this.stack.Add(state);
		state.OnEnter(userData);
	}

	/// <summary>
	/// Exits the current state and returns to the one below it.
	/// </summary>
	public void PopState()
	{
		FSMState state = this.CurrentState;
		this.stack.RemoveAt(this.stack.Count - 1);
		state.OnExit();
	}

	public void GoToState(FSMState state)
	{
		this.PopState();
		this.PushState(state);
	}

	public void Update()
	{
		if (this.CurrentState != null)
		{
			this.CurrentState.OnUpdate();
		}
	}

	private void LateUpdate()
	{
		if (this.CurrentState != null)
		{
			this.CurrentState.Reason();
		}
	}
}
