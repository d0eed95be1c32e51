using UnityEngine;

public class ShowRoomInputManager : MonoBehaviour
{
	public static ShowRoomInputManager i;

	public UICamera uiCamera;

	public float threshold;

	private bool mouseDown;

	private void Awake()
	{
		ShowRoomInputManager.i = this;
	}

	/// <summary>
	/// Sets mouseDown, and nothing resets it, so once pressed Update logs the touch delta every
	/// frame.
	/// </summary>
	public void Vector3groundPress()
	{
		this.mouseDown = true;
	}

	public void Vector3groundRelease()
	{
	}

	private void Update()
	{
		if (this.mouseDown)
		{
			Debug.Log(UICamera.currentTouch.totalDelta);
		}
	}
}
