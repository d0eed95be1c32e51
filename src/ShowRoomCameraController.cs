/*
 * Scrolls the showroom camera between horizontal pages, page n sitting at local x = n * 1380 with
 * z kept. A page change sets a target and a timer, Update lerps the local position over
 * scrollTime, and only panels near the camera stay active. Every static call goes through the
 * instance stored in Awake, so none may run before it.
 */
using UnityEngine;

public class ShowRoomCameraController : MonoBehaviour
{
	private const int PANEL_SIZE = 1380;

	private static ShowRoomCameraController ins;

	public GameObject[] panelsRoot;

	public float scrollTime = 0.5f;

	private Vector3 targetPosition;

	private Vector3 movementStart;

	private Transform myTransform;

	private int currentPage;

	private float movementTimer;

	private void Awake()
	{
		ShowRoomCameraController.ins = this;
		this.myTransform = base.transform;
		this.targetPosition = this.myTransform.position;
		// A pending focus car is used once and cleared, so a later visit does not jump again; ins
		// is already set for GoToPage.
		if (ShowRoomManager.focusOnCarPage != null)
		{
			CarDefinition focusOnCarPage = ShowRoomManager.focusOnCarPage;
			ShowRoomManager.focusOnCarPage = null;
			ShowRoomCameraController.GoToPage(focusOnCarPage);
		}
		this.SetActivePanelsFromPosition(this.myTransform.localPosition.x);
	}

	private void Update()
	{
		if (this.movementTimer > 0f)
		{
			this.movementTimer -= Time.deltaTime;
			// t climbs from 0 to 1 as the timer drains, e.g. scrollTime 0.5 with 0.1 s gone gives
			// 0.2; the last frame overshoots 1, but Vector3.Lerp clamps it, so the camera lands on
			// the target.
			this.myTransform.localPosition = Vector3.Lerp(this.movementStart, this.targetPosition, 1f - this.movementTimer / this.scrollTime);
			this.SetActivePanelsFromPosition(this.myTransform.localPosition.x);
		}
	}

	private static int GetPanelIndexFromPosition(float xpos)
	{
		float remainder = xpos % PANEL_SIZE;
		return Mathf.RoundToInt((xpos - remainder) / PANEL_SIZE);
	}

	private void SetActivePanelsFromPosition(float xpos)
	{
		float panelX = 0f;
		// Panel i sits at x = i * 1380 and is active while within 1352.4 of the camera: at x = 20
		// only panel 0 is on, at x = 30 panels 0 and 1 both are.
		float activeDistance = 1352.4f;
		for (int i = 0; i < this.panelsRoot.Length; i++)
		{
			if (Mathf.Abs(panelX - xpos) < activeDistance)
			{
				if (!this.panelsRoot[i].activeSelf)
				{
					this.panelsRoot[i].SetActive(true);
				}
			}
			else if (this.panelsRoot[i].activeSelf)
			{
				this.panelsRoot[i].SetActive(false);
			}
			panelX += PANEL_SIZE;
		}
	}

	private void ChangePage(int page)
	{
		this.movementTimer = this.scrollTime;
		// With 4 panels, page 4 clamps to 3; the timer still restarts, so isScrolling stays true
		// for scrollTime even if the target is unchanged.
		ShowRoomCameraController.ins.currentPage = Mathf.Clamp(page, 0, ShowRoomCameraController.ins.panelsRoot.Length - 1);
		this.movementStart = this.myTransform.localPosition;
		ShowRoomCameraController.ins.targetPosition = ShowRoomCameraController.GetDefaultPagePosition();
	}

	public static Vector3 GetDefaultPagePosition()
	{
		return new Vector3(ShowRoomCameraController.ins.currentPage * PANEL_SIZE, 0f, ShowRoomCameraController.ins.myTransform.localPosition.z);
	}

	public static void GoToPage(CarDefinition carDef)
	{
		ShowRoomCar parkedCar = null;
		ShowRoomCar[] cars = UnityEngine.Object.FindObjectsOfType<ShowRoomCar>();
		for (int i = 0; i < cars.Length; i++)
		{
			ShowRoomCar car = cars[i];
			// Matches the car's parking number against the parking spots' numbers, as showroom
			// stalls are numbered from 1 too; the first match wins.
			if (!car.stall.showroom && car.stall.number == carDef.data.parkingNumber)
			{
				parkedCar = car;
				break;
			}
		}
		if (parkedCar == null)
		{
			Debug.Log("Could find car in the parking: " + carDef.data.carId);
			return;
		}
		ShowRoomParkingPage parentPage = parkedCar.stall.GetParentPage();
		Debug.Log("Going to page: " + parentPage.page + " -- " + carDef.data.carId);
		ShowRoomCameraController.GoToPage(parentPage.page);
	}

	public static void GoToPage(int page)
	{
		ShowRoomCameraController.ins.ChangePage(page);
	}

	public static void NextPage()
	{
		ShowRoomCameraController.GoToPage(ShowRoomCameraController.ins.currentPage + 1);
	}

	public static void PreviousPage()
	{
		ShowRoomCameraController.GoToPage(ShowRoomCameraController.ins.currentPage - 1);
	}

	public static bool isScrolling
	{
		get
		{
			return ShowRoomCameraController.ins.movementTimer > 0f;
		}
	}
}
