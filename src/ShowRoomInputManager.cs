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
	/// Sets mouseDown, so Update logs the touch delta every frame until the release resets it.
	/// </summary>
	public void Vector3groundPress()
	{
		this.mouseDown = true;
	}

	public void Vector3groundRelease()
	{
		this.mouseDown = false;
	}

	private void Update()
	{
		if (this.mouseDown)
		{
			Debug.Log(UICamera.currentTouch.totalDelta);
		}
	}
}
