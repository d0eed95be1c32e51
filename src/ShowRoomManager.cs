/*
 * Root of the showroom scene and its state machine. Start builds the Default, Scrolling and
 * CarSelected states, each registering its handlers in the per-event dictionaries; entry points
 * such as OnCarTap look up the current state's handler and call it, so an event that state never
 * registered is dropped. The static ins and visible let other scripts reach it, and GoBack tears
 * the scene down.
 */
using I2.Loc;
using System;
using System.Collections.Generic;
using UnityEngine;

public class ShowRoomManager : FSMSystem, ISceneRoot
{
	public static ShowRoomManager ins = null;

	public static CarDefinition focusOnCarPage;

	public static bool visible;

	public GameObject goCarDescription;

	public UILabel carDescription_Name;

	public UILabel carDescription_Details;

	public NGUIBLabelButton carDescription_ButtonShowRoom;

	public NGUIBLabelButton carDescription_ButtonUpgrade;

	public ShowRoomManager_Default stateDefault;

	public ShowRoomManager_Scrolling stateScrolling;

	public ShowRoomManager_CarSelected stateCarSelected;

	public Camera carCamera;

	public List<ShowRoomCar> cars;

	public Dictionary<FSMState, Action> onLeftArrow = new Dictionary<FSMState, Action>();

	public Dictionary<FSMState, Action> onRightArrow = new Dictionary<FSMState, Action>();

	public Dictionary<FSMState, Action> Vector3groundTap = new Dictionary<FSMState, Action>();

	public Dictionary<FSMState, Action<int>> Vector3groundSwipe = new Dictionary<FSMState, Action<int>>();

	public Dictionary<FSMState, Action<ShowRoomCar>> onCarTap = new Dictionary<FSMState, Action<ShowRoomCar>>();

	public Dictionary<FSMState, Action<ShowRoomCar>> onCarSwipe = new Dictionary<FSMState, Action<ShowRoomCar>>();

	public Dictionary<FSMState, Action> onShowroomButton = new Dictionary<FSMState, Action>();

	public Dictionary<FSMState, Action> Vector3Button = new Dictionary<FSMState, Action>();

	public float cameraMaxYDisplacement = 2f;

	public Vector3 zoomedCameraOffset;

	public UIRoot carUIRoot;

	private void Awake()
	{
		ShowRoomManager.visible = true;
		ShowRoomManager.ins = this;
		this.cars = new List<ShowRoomCar>();
		// Each Awake counts one more visit in the player stats and reports it to analytics.
		PlayerData.i.incStat(StatType.COLLECTORS_CLUB_VISITS, 1f);
		AnalyticsComponent.CollectorsClubVisit();
	}

	private void Start()
	{
		base.AddState(this.stateDefault = new ShowRoomManager_Default(this));
		base.AddState(this.stateScrolling = new ShowRoomManager_Scrolling(this));
		base.AddState(this.stateCarSelected = new ShowRoomManager_CarSelected(this));
		// Invoke calls DelayedStart by name 0.01 s later, after the states exist.
		base.Invoke("DelayedStart", 0.01f);
	}

	private void DelayedStart()
	{
		if (!PlayerData.i.showroomTutorialShown)
		{
			DialogHelper.ShowDialog("showroom_default", new string[]
			{
				ScriptLocalization.CollectorClub_ShowroomExplanation,
				ScriptLocalization.Dialog_OK,
				string.Empty
			}, DialogType.ALERT, null, false, -1f, true);
			// The flag is set right after the dialog opens, so the explanation appears only once
			// per player.
			PlayerData.i.showroomTutorialShown = true;
		}
	}

	private void Update()
	{
		// Escape is handled in order: a visible dialog is dismissed, nothing happens while a car
		// unlock is showing, and only otherwise does the frame reach FSMSystem.Update; frames
		// without Escape skip it.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (DialogManager.IsDialogVisible())
			{
				DialogManager.DismissDialog();
				return;
			}
			if (CarUnlockManager.showingCar)
			{
				return;
			}
			base.Update();
		}
	}

	public void OnCarTap(ShowRoomCar car)
	{
		this.CallForState<ShowRoomCar>(this.onCarTap, base.CurrentState, car);
	}

	public void OnCarSwipe(ShowRoomCar car)
	{
		this.CallForState<ShowRoomCar>(this.onCarSwipe, base.CurrentState, car);
	}

	public void OnBackgroundTap()
	{
		this.CallForState(this.Vector3groundTap, base.CurrentState);
	}

	public void OnBackgroundSwipe(int dir)
	{
		Debug.Log("Background swipe");
		this.CallForState<int>(this.Vector3groundSwipe, base.CurrentState, dir);
	}

	public void OnArrowLeft()
	{
		this.CallForState(this.onLeftArrow, base.CurrentState);
	}

	public void OnArrowRight()
	{
		this.CallForState(this.onRightArrow, base.CurrentState);
	}

	public void OnShowroomButton()
	{
		this.CallForState(this.onShowroomButton, base.CurrentState);
	}

	public void OnBackButton()
	{
		this.CallForState(this.Vector3Button, base.CurrentState);
	}

	private void CallForState(Dictionary<FSMState, Action> dict, FSMState state)
	{
		// The null and key checks make an event a no-op for states without a handler, such as
		// Scrolling, which registers none.
		if (dict != null && dict.ContainsKey(state))
		{
			dict[state]();
		}
	}

	private void OnUpgradeButton()
	{
		SolvaRaAudioManager.PlayButton();
		SceneTransitions.ToStore(this, 0);
	}

	private void OnCoinButton()
	{
		SolvaRaAudioManager.PlayButton();
		SceneTransitions.ToStore(this, 3);
	}

	private void OnStarsButton()
	{
		SolvaRaAudioManager.PlayButton();
		SceneTransitions.ToStore(this, 1);
	}

	private void CallForState<T>(Dictionary<FSMState, Action<T>> dict, FSMState state, T value)
	{
		if (dict != null && dict.ContainsKey(state))
		{
			dict[state](value);
		}
	}

	public void UpdateAllCars()
	{
		foreach (ShowRoomCar current in this.cars)
		{
			current.UpdateModel();
		}
	}

	public void UpdateCarsInShowroom()
	{
		foreach (ShowRoomCar current in this.cars)
		{
			// Only cars standing in showroom spots are rebuilt, which is what the selected-car
			// state needs after adding or removing a car.
			if (current.location == ShowRoomCar.Location.Showroom)
			{
				current.UpdateModel();
			}
		}
	}

	public void GoBack()
	{
		ShowRoomManager.visible = false;
		SceneTransitions.DismissAddedLevel();
		UnityEngine.Object.Destroy(base.gameObject);
	}

	public void Show()
	{
		base.gameObject.SetActive(true);
	}

	public void Hide()
	{
		base.gameObject.SetActive(false);
	}
}
