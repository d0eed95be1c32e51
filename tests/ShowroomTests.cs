/*
 * Opens the showroom scene and drives it through its manager's handlers, simulated touches and key
 * presses, checking the manager's state, the camera's page position and zoom, labels and each
 * car's place. The four cars are numbered 1 to 4 (Taxi, Police car, Ice cream truck, Ambulance).
 * Pages 0, 1 and 2 sit 1380 units apart along the camera's local x, page 0 holding the showroom
 * stalls and page 1 the parking spots. Scrolls and zooms are given 0.6 and 0.4 s before their end
 * is read.
 */
using System.Linq;
using I2.Loc;
using UnityEngine;
using Xunit;

public class ShowroomTests : SceneTest
{
	private static ShowRoomManager Manager
	{
		get { return ShowRoomManager.ins; }
	}

	private static Transform CarCamera
	{
		get { return Manager.carCamera.transform; }
	}

	private static GameObject Page(int page)
	{
		return Find<ShowRoomCameraController>("car camera").panelsRoot[page];
	}

	/// <summary>
	/// Single throws unless exactly one car stands at that spot, so a wrong count fails the test
	/// here.
	/// </summary>
	private static ShowRoomCar Parked(int number)
	{
		return Object.FindObjectsOfType<ShowRoomCar>().Single(c => c.location == ShowRoomCar.Location.Parking && c.stall.number == number);
	}

	private static ShowRoomCar InStall(int number)
	{
		return Object.FindObjectsOfType<ShowRoomCar>().Single(c => c.location == ShowRoomCar.Location.Showroom && c.stall.number == number);
	}

	private static string Label(string name)
	{
		return Find<UILabel>(name).text;
	}

	/// <summary>
	/// The 0.6 s wait outlasts a scroll, which ends within 0.52 s.
	/// </summary>
	private static void GoToPage(int page)
	{
		ShowRoomCameraController.GoToPage(page);
		Host.Wait(0.6f);
	}

	// A touch on the car, where the car camera shows it.
	private static void Tap(ShowRoomCar car)
	{
		// World units per pixel: an orthographic size is half the view height, so size 1 on a
		// 768-pixel screen gives 1/384.
		float unit = 2f * Manager.carCamera.orthographicSize / Screen.height;
		// The car's offset from the camera, in pixels from the screen centre, where the touch
		// lands.
		Vector3 offset = (car.GetCenter() - CarCamera.position) / unit;
		UICamera.Touch(new Vector2(Screen.width / 2f + offset.x, Screen.height / 2f + offset.y), 0f);
	}

	[Fact]
	public void OpeningCountsTheVisitShowsTheNearPagesAndTheTutorialOnce()
	{
		Scenes.Showroom();
		// Opening counts one visit, records one analytics event and shows only page 0, leaving the
		// car description closed.
		Assert.Equal(1f, PlayerData.i.stats[StatType.COLLECTORS_CLUB_VISITS]);
		Assert.Equal(new[] { "CollectorsClubVisit" }, AnalyticsComponent.recorded);
		Assert.Same(Manager.stateDefault, Manager.CurrentState);
		Assert.False(Manager.goCarDescription.activeSelf);
		Assert.True(Page(0).activeSelf);
		Assert.False(Page(1).activeSelf || Page(2).activeSelf);
		// The tutorial dialog appears after a short wait; Escape closes it and leaves the showroom
		// open.
		Host.Wait(0.1f);
		Assert.Equal(ScriptLocalization.CollectorClub_ShowroomExplanation, Label("text"));
		Host.Press(KeyCode.Escape);
		Assert.False(DialogManager.IsDialogVisible());
		Assert.True(ShowRoomManager.visible);

		// PlayerData.i survives Host.Reset, so the second opening counts 2 visits and skips the
		// tutorial already shown.
		Host.Reset();
		Scenes.Showroom();
		Host.Wait(0.1f);
		Assert.Equal(2f, PlayerData.i.stats[StatType.COLLECTORS_CLUB_VISITS]);
		Assert.False(DialogManager.IsDialogVisible());
	}

	[Fact]
	public void OpeningOnACarShowsItsParkingPage()
	{
		// car 2 shares its number with the showroom's stall 2, on page 0
		ShowRoomManager.focusOnCarPage = CarDefinitionMaster.cars[1];
		Scenes.Showroom();
		Host.Wait(0.6f);
		// 1380 is page 1's camera position; focusOnCarPage is cleared once used.
		Assert.Equal(1380f, CarCamera.localPosition.x, 2);
		Assert.True(Page(1).activeSelf);
		Assert.Null(ShowRoomManager.focusOnCarPage);
	}

	[Fact]
	public void ArrowsSwipesAndDragsEaseTheCameraToAPage()
	{
		Scenes.Showroom();
		Manager.OnArrowRight();
		Assert.Same(Manager.stateScrolling, Manager.CurrentState);
		// Halfway through the scroll the camera is between pages and both pages are shown; by 0.52
		// s it rests on page 1 and page 0 is hidden.
		Host.Wait(0.26f);
		Assert.InRange(CarCamera.localPosition.x, 600f, 800f);
		Assert.True(Page(0).activeSelf && Page(1).activeSelf);
		Host.Wait(0.26f);
		Assert.Equal(1380f, CarCamera.localPosition.x, 2);
		Assert.False(Page(0).activeSelf);
		Assert.Same(Manager.stateDefault, Manager.CurrentState);
		// Dragging the background 200 pixels left moves one page on; a swipe of -1 moves one page
		// back.
		UICamera.Touch(new Vector2(683f, 600f), -200f);
		Host.Wait(0.6f);
		Assert.Equal(2760f, CarCamera.localPosition.x, 2);
		Manager.OnBackgroundSwipe(-1);
		Host.Wait(0.6f);
		Assert.Equal(1380f, CarCamera.localPosition.x, 2);
	}

	[Fact]
	public void ScrollingStopsAtTheFirstAndLastPages()
	{
		Scenes.Showroom();
		// A left press at page 0, and PAGES presses right, stop at the ends, 0 and 2760.
		Manager.OnArrowLeft();
		Host.Wait(0.6f);
		Assert.Equal(0f, CarCamera.localPosition.x, 2);
		Assert.Same(Manager.stateDefault, Manager.CurrentState);
		for (int i = 0; i < Scenes.PAGES; i++)
		{
			Manager.OnArrowRight();
			Host.Wait(0.6f);
		}
		Assert.Equal(2760f, CarCamera.localPosition.x, 2);
	}

	[Fact]
	public void TappingACarZoomsOnItAndDescribesIt()
	{
		// Marking the tutorial as seen keeps its dialog from covering the tap.
		PlayerData.i.showroomTutorialShown = true;
		Scenes.Showroom();
		GoToPage(1);
		Tap(Parked(2));
		Assert.Same(Manager.stateCarSelected, Manager.CurrentState);
		Assert.Equal("Police car", Label("name"));
		// Details read "(#number) " followed by the description, which is empty for the Ambulance
		// below.
		Assert.Equal("(#2) It hears every siren in town.", Label("details"));
		Assert.Equal("Upgrade to level 1", Manager.carDescription_ButtonUpgrade.label.text);
		Assert.Equal("Send to showroom", Manager.carDescription_ButtonShowRoom.label.text);
		Host.Wait(0.4f);
		// After 0.4 s the camera is zoomed to size 0.4 on the car's centre plus
		// zoomedCameraOffset, scaled by 384 into the camera's local units.
		Assert.Equal(0.4f, Manager.carCamera.orthographicSize, 3);
		Near((Parked(2).GetCenter() + Manager.zoomedCameraOffset) * 384f, CarCamera.localPosition);

		// Two rights step through car numbers on the page, from 2 to 4; with no upgrade button
		// shown, the showroom button sits at x 0.
		Manager.OnArrowRight();
		Manager.OnArrowRight();
		Assert.Equal("Ambulance", Label("name"));
		Assert.Equal("(#4) ", Label("details"));
		Assert.False(Manager.carDescription_ButtonUpgrade.gameObject.activeSelf);
		Assert.Equal(0f, Manager.carDescription_ButtonShowRoom.transform.position.x);
		Host.Wait(0.4f);
		// A touch near the left edge, while zoomed on car 4, selects car 3.
		UICamera.Touch(new Vector2(5f, 384f), 0f);
		Assert.Equal("Ice cream truck", Label("name"));

		// A background tap ends the selection and zooms back to size 1 on page 1; the back button
		// and Escape also end it.
		Manager.OnBackgroundTap();
		Assert.Same(Manager.stateDefault, Manager.CurrentState);
		Assert.False(Manager.goCarDescription.activeSelf);
		Host.Wait(0.4f);
		Assert.Equal(1f, Manager.carCamera.orthographicSize, 3);
		Assert.Equal(1380f, CarCamera.localPosition.x, 2);
		Manager.OnCarTap(Parked(1));
		Manager.OnBackButton();
		Assert.Same(Manager.stateDefault, Manager.CurrentState);
		Manager.OnCarTap(Parked(1));
		Host.Press(KeyCode.Escape);
		Assert.Same(Manager.stateDefault, Manager.CurrentState);
	}

	[Fact]
	public void ArrowsStopAtTheFirstAndLastCarInViewByNumberOrStall()
	{
		Scenes.Showroom();
		GoToPage(1);
		// Arrows stop at the first and last parked cars, Taxi and Ambulance.
		Manager.OnCarTap(Parked(1));
		Manager.OnArrowLeft();
		Assert.Equal("Taxi", Label("name"));
		Manager.OnCarTap(Parked(4));
		Manager.OnArrowRight();
		Assert.Equal("Ambulance", Label("name"));
		// With cars 1 to 3 in stalls 1 to 3, arrows on page 0 step by stall and stop at stalls 3
		// and 1.
		foreach (CarDefinition car in CarDefinitionMaster.cars.Take(3))
			CarDefinitionMaster.MoveToShowroom(car);
		Manager.UpdateAllCars();
		Manager.OnBackButton();
		GoToPage(0);
		Manager.OnCarTap(InStall(2));
		Manager.OnArrowRight();
		Manager.OnArrowRight();
		Assert.Equal("Ice cream truck in showroom", Label("name"));
		Manager.OnArrowLeft();
		Manager.OnArrowLeft();
		Manager.OnArrowLeft();
		Assert.Equal("Taxi in showroom", Label("name"));
	}

	[Fact]
	public void CarsAreSentRemovedAndReplacedInTheShowroom()
	{
		Scenes.Showroom();
		GoToPage(1);
		// Each car sent takes the next free stall, so car n lands in stall n.
		for (int n = 1; n <= 3; n++)
		{
			Manager.OnCarTap(Parked(n));
			Manager.OnShowroomButton();
			Assert.Equal(n, CarDefinitionMaster.cars[n - 1].pd.showroomStallNumber);
		}
		Assert.Equal("Sent to the showroom", Label("message"));
		Assert.Equal("Ice cream truck in showroom", Label("name"));
		Assert.Equal("Remove", Manager.carDescription_ButtonShowRoom.label.text);

		// With stalls 1 to 3 taken, sending car 4 hides the description and lists the stalled
		// cars; a touch at the screen centre picks slot 2, swapping the Police car out.
		Manager.OnCarTap(Parked(4));
		Manager.OnShowroomButton();
		Assert.False(Manager.goCarDescription.activeSelf);
		Assert.Equal(new[] { "Taxi", "Police car", "Ice cream truck" }, new[] { Label("slot 1"), Label("slot 2"), Label("slot 3") });
		Host.Wait(0.4f);
		UICamera.Touch(new Vector2(683f, 384f), 0f);
		Assert.Equal(2, CarDefinitionMaster.cars[3].pd.showroomStallNumber);
		Assert.False(CarDefinitionMaster.cars[1].isInShowRoom);
		Assert.Equal("Replaced in the showroom", Label("message"));
		Assert.Equal("Ambulance in showroom", Label("name"));

		Manager.OnCarTap(Parked(2));
		Manager.OnShowroomButton();
		// Escape at this point leaves the description and the selection in place.
		Host.Press(KeyCode.Escape);
		Assert.True(Manager.goCarDescription.activeSelf);
		Assert.Equal("Police car", Label("name"));
		Assert.Same(Manager.stateCarSelected, Manager.CurrentState);

		// The Taxi, already in a stall, is removed by the same button, and the car stays selected.
		Manager.OnCarTap(Parked(1));
		Manager.OnShowroomButton();
		Assert.False(CarDefinitionMaster.cars[0].isInShowRoom);
		Assert.Equal("Removed from the showroom", Label("message"));
		Assert.Same(Manager.stateCarSelected, Manager.CurrentState);
		Manager.OnBackButton();
		GoToPage(0);
		// Removing a car from the stall view empties its stall and returns to the default state.
		Manager.OnCarTap(InStall(2));
		Manager.OnShowroomButton();
		Assert.Null(CarDefinitionMaster.GetCarDefByShowroomStallNumber(2));
		Assert.Same(Manager.stateDefault, Manager.CurrentState);
	}

	[Fact]
	public void EscapeClosesADialogFirstWaitsOnACarUnlockThenLeaves()
	{
		Scenes.Showroom();
		Host.Wait(0.1f);
		// The first Escape closes the tutorial; while a car unlock shows, Escape does nothing; the
		// third leaves, logs the dismissal once and destroys the manager.
		Host.Press(KeyCode.Escape);
		Assert.True(ShowRoomManager.visible);
		CarUnlockManager.showingCar = true;
		Host.Press(KeyCode.Escape);
		Assert.True(ShowRoomManager.visible);
		CarUnlockManager.showingCar = false;
		Host.Press(KeyCode.Escape);
		Assert.False(ShowRoomManager.visible);
		Assert.Equal(1, Logged("Added level dismissed"));
		Assert.True(ShowRoomManager.ins == null);
	}

	[Fact]
	public void TheStoreButtonsOpenTheirTabsAndTheBackButtonLeaves()
	{
		Scenes.Showroom();
		GameObject manager = Manager.gameObject;
		// Each store button hides the manager, logs its tab (upgrade 0, stars 1, coin 3) and plays
		// the button sound; Show brings the manager back for the next.
		foreach (var button in new[] { ("OnUpgradeButton", 0), ("OnCoinButton", 3), ("OnStarsButton", 1) })
		{
			manager.SendMessage(button.Item1);
			Assert.False(manager.activeSelf);
			Assert.Equal(1, Logged("Opening the store on tab " + button.Item2));
			Manager.Show();
		}
		Assert.Equal(3, Object.FindObjectsOfType<AudioSource>().Count(s => s.isPlaying && s.clip.name == "buttonSound"));
		Manager.OnBackButton();
		// The back button's leave shows after a frame, with the manager destroyed.
		Host.Frame();
		Assert.False(ShowRoomManager.visible);
		Assert.True(ShowRoomManager.ins == null);
	}

	[Fact]
	public void APressAndReleaseOnACarWithinASecondIsATapAndAMoveASwipe()
	{
		Scenes.Showroom();
		GoToPage(1);
		int swipes = 0;
		// Counts swipes in the default state in place of the manager's handler.
		Manager.onCarSwipe[Manager.stateDefault] = car => swipes++;
		ShowRoomCarInput input = new ShowRoomCarInput(1);
		Vector3 at = Parked(2).GetCenter();
		// 768 pixels at 150 dpi, when the screen cannot tell: the threshold is 0.375 world units
		input.ProcessInput(Vector3.zero, at, TouchType.DOWN, 0);
		// Both moves pass the 0.375 threshold but count one swipe.
		input.ProcessInput(Vector3.zero, at + new Vector3(0.4f, 0f, 0f), TouchType.MOVE, 0);
		input.ProcessInput(Vector3.zero, at + new Vector3(1f, 0f, 0f), TouchType.MOVE, 0);
		input.ProcessInput(Vector3.zero, at, TouchType.UP, 0);
		Assert.Equal(1, swipes);
		input.ProcessInput(Vector3.zero, at, TouchType.DOWN, 0);
		// Held 1.1 s, the press is no tap and the state stays default.
		Host.Wait(1.1f);
		input.ProcessInput(Vector3.zero, at, TouchType.UP, 0);
		Assert.Same(Manager.stateDefault, Manager.CurrentState);
		input.ProcessInput(Vector3.zero, at, TouchType.DOWN, 0);
		Host.Wait(0.5f);
		// Released within a second and 0.3 units away, under the threshold, it is a tap that
		// selects the car, with no new swipe.
		input.ProcessInput(Vector3.zero, at + new Vector3(0.3f, 0f, 0f), TouchType.UP, 0);
		Assert.Same(Manager.stateCarSelected, Manager.CurrentState);
		Assert.Equal(1, swipes);
	}

	[Fact]
	public void TheSwipeThresholdFollowsTheScreensDpi()
	{
		// 768 pixels at 300 dpi: the threshold is 0.75 world units
		Screen.dpi = 300f;
		Scenes.Showroom();
		GoToPage(1);
		ShowRoomCarInput input = new ShowRoomCarInput(1);
		Vector3 at = Parked(2).GetCenter();
		input.ProcessInput(Vector3.zero, at, TouchType.DOWN, 0);
		// 0.5 units is under the 0.75 threshold, so the release is a tap.
		input.ProcessInput(Vector3.zero, at + new Vector3(0.5f, 0f, 0f), TouchType.UP, 0);
		Assert.Same(Manager.stateCarSelected, Manager.CurrentState);
	}

	[Fact]
	public void TheDragIsLoggedEachFrameWhileTheBackgroundIsHeld()
	{
		Scenes.Showroom();
		// A 100-pixel drag is logged each frame in 20-pixel steps from 0, six entries, and nothing
		// more once released.
		UICamera.Touch(new Vector2(683f, 700f), -100f);
		Assert.Equal(new[] { "(0.0, 0.0)", "(-20.0, 0.0)", "(-40.0, 0.0)", "(-60.0, 0.0)", "(-80.0, 0.0)", "(-100.0, 0.0)" }, Host.log.Where(l => l.StartsWith("(")));
		Host.Wait(0.1f);
		Assert.Equal(6, Host.log.Count(l => l.StartsWith("(")));
	}

	[Fact]
	public void ParkingSpotsShowTheirNumberAnchorTheirCarAndFindTheirPage()
	{
		Scenes.Showroom();
		GoToPage(1);
		ParkingSpot spot = Parked(2).stall;
		// A parking spot labels its number and anchors its car 0.3 units above itself; a stall on
		// page 0 has an empty label, and a spot outside any page has no parent page.
		Assert.Equal("2", spot.GetComponent<UILabel>().text);
		Near(spot.transform.position + new Vector3(0f, 0.3f, 0f), spot.GetCarAnchor());
		Near(spot.GetCarAnchor(), Parked(2).GetCenter());
		Assert.Equal(1, spot.GetParentPage().page);
		ParkingSpot stall = Page(0).transform.GetChild(0).GetComponent<ParkingSpot>();
		Assert.Equal(string.Empty, stall.GetComponent<UILabel>().text);
		Assert.Equal(0, stall.GetParentPage().page);
		Assert.Null(new GameObject("lone spot").AddComponent<ParkingSpot>().GetParentPage());
	}
}
