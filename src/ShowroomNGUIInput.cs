/*
 * Feeds NGUI touch events on this object to the showroom: presses and drags go to a one-pointer
 * ShowRoomCarInput as pointer 0, a long horizontal drag acts as an arrow, and a release on this
 * object is a background tap.
 */
using UnityEngine;

public class ShowroomNGUIInput : MonoBehaviour
{
	public UIRoot root;

	public float threshold;

	private ShowRoomCarInput carInput;

	private void Start()
	{
		UICamera.genericEventHandler = base.gameObject;
		this.carInput = new ShowRoomCarInput(1);
	}

	private void Update()
	{
	}

	private void OnDrag(Vector2 delta)
	{
		this.HandOn(TouchType.MOVE);
		float dragDistance = CameraUtil.ScreenSizeToWorldSize(UICamera.currentCamera, UICamera.currentTouch.totalDelta.x);
		// The total drag is measured in world width; past threshold, a leftward drag means the
		// next page and a rightward one the previous, on every drag frame while beyond it.
		if (Mathf.Abs(dragDistance) > this.threshold)
		{
			if (dragDistance < 0f)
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
		if (!isDown)
		{
			if (UICamera.currentTouch.pressed.GetInstanceID() == base.gameObject.GetInstanceID())
			{
				ShowRoomManager.ins.OnBackgroundTap();
			}
		}
		this.HandOn(isDown ? TouchType.DOWN : TouchType.UP);
	}

	/// <summary>
	/// Hands every press, drag and release to the car input, at the touch's world position under
	/// the car camera.
	/// </summary>
	private void HandOn(TouchType type)
	{
		Vector3 screenPos = UICamera.currentTouch.pos;
		this.carInput.ProcessInput(screenPos, ShowRoomManager.ins.carCamera.ScreenToWorldPoint(screenPos), type, 0);
	}
}
