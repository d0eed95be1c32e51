using System;

/// <summary>
/// A state of an FSMSystem; states are plain objects, built with new.
/// </summary>
[Serializable]
public abstract class FSMState
{
	public virtual void OnEnter()
	{
	}

	/// <summary>
	/// Receives what PushState was given; by default it is ignored.
	/// </summary>
	public virtual void OnEnter(object userData)
	{
		this.OnEnter();
	}

	public abstract void OnUpdate();

	public abstract void Reason();

	public abstract void OnExit();
}
