/// <summary>
/// Abstract state whose car, background and arrow handlers all do nothing, so a subclass overrides
/// only those it needs.
/// </summary>
public abstract class ShowRoomState : FSMState
{
	public virtual void OnCarTap(Car car)
	{
	}

	public virtual void OnCarSwipe(Car car)
	{
	}

	public virtual void Vector3groundTap()
	{
	}

	public virtual void Vector3groundSwipe(int dir)
	{
	}

	public virtual void OnLeftArrow()
	{
	}

	public virtual void OnRightArrow()
	{
	}
}
