using UnityEngine;

public class ShowroomNGUIInput : MonoBehaviour
{
	public UIRoot root;

	public float threshold;

	/// <summary>
	/// Being the NGUI generic event handler makes this object receive drag and press events for
	/// touches.
	/// </summary>
	private void Start()
	{
		UICamera.genericEventHandler = base.gameObject;
	}

	private void Update()
	{
	}

	private void OnDrag(Vector2 delta)
	{
		// Total drag is converted to world size before comparison with threshold, so threshold is
		// in world units. A leftward drag (negative) moves right.
		float num = CameraUtil.ScreenSizeToWorldSize(UICamera.currentCamera, UICamera.currentTouch.totalDelta.x);
		if (Mathf.Abs(num) > this.threshold)
		{
			if (num < 0f)
			{
				ShowRoomManager.ins.OnArrowRight();
			}
			else
			{
				ShowRoomManager.ins.OnArrowLeft();
			}
		}
	}

	private void OnPress(bool isDown)
	{
		// Only a release whose press began on this same object counts as a background tap.
		if (!isDown)
		{
			if (UICamera.currentTouch.pressed.GetInstanceID() == base.gameObject.GetInstanceID())
			{
				ShowRoomManager.ins.OnBackgroundTap();
			}
		}
	}
}
