// The scenes "showroom" and "game", built as their scene files would lay them out: objects,
// components and inspector values. Art and sounds are blank placeholders.
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Number of showroom pages: page 0 holds the showroom's stalls, and every later page holds
	/// parking spots.
	/// </summary>
	public const int PAGES = 3;

	/// <summary>
	/// Spots on each parking page; spot numbers run on from page to page, so page 1 holds spots 1
	/// to 4 and page 2 spots 5 to 8.
	/// </summary>
	public const int SPOTS_PER_PAGE = 4;

	/// <summary>
	/// Horizontal distance between neighbouring spots on one page, in UI units.
	/// </summary>
	private const float SPOT_SPACING = 320f;

	public static void Showroom()
	{
		Host.Load(delegate
		{
			GameObject root = Make("UI Root", null, 0f, 0f);
			UIRoot uiRoot = root.AddComponent<UIRoot>();
			uiRoot.manualHeight = 768;
			// The camera stands 100 units in front of the root; with orthographicSize 1,
			// CameraUtil.ScreenSizeToWorldSize turns 384 pixels on a 768-pixel-high screen into 1
			// world unit.
			GameObject uiCamera = Make("ui camera", root, 0f, 0f, -100f);
			uiCamera.AddComponent<Camera>().orthographicSize = 1f;
			uiCamera.AddComponent<UICamera>();

			GameObject carCamera = Make("car camera", root, 0f, 0f, -100f);
			carCamera.AddComponent<Camera>().orthographicSize = 1f;
			ShowRoomCameraController controller = carCamera.AddComponent<ShowRoomCameraController>();
			// One root per page, in page order, so panelsRoot[p] is always page p.
			controller.panelsRoot = new GameObject[PAGES];
			for (int p = 0; p < PAGES; p++)
			{
				// Pages sit 1380 units apart along x, so page 2 starts at x 2760.
				GameObject page = Make("page " + p, root, p * 1380f, 0f);
				page.AddComponent<ShowRoomParkingPage>().page = p;
				controller.panelsRoot[p] = page;
				// Page 0 gets one object per showroom stall, and each other page gets
				// SPOTS_PER_PAGE.
				int spots = p == 0 ? CarDefinitionMaster.SHOWROOM_STALLS : SPOTS_PER_PAGE;
				for (int s = 0; s < spots; s++)
				{
					// Stalls on page 0 are numbered 1 to 3; on parking page p, spot s gets (p - 1)
					// * 4 + s + 1, so page 2 with s = 3 gives 8, the highest parkingNumber among
					// CarDefinitionMaster's cars.
					int number = p == 0 ? s + 1 : (p - 1) * SPOTS_PER_PAGE + s + 1;
					// Spots are centred on their page: four spots land at -480, -160, 160 and 480,
					// and three stalls at -320, 0 and 320.
					GameObject spotObject = Make((p == 0 ? "stall " : "spot ") + number, page, (s - (spots - 1) / 2f) * SPOT_SPACING, -330f);
					ParkingSpot spot = spotObject.AddComponent<ParkingSpot>();
					spot.number = number;
					spot.location = p == 0 ? ParkingSpot.Location.Showroom : ParkingSpot.Location.Parking;
					spot.anchor = new Vector3(0f, 30f, 0f);
					spotObject.AddComponent<UILabel>();
					GameObject carObject = Make("car", spotObject, 0f, 0f);
					ShowRoomCar car = carObject.AddComponent<ShowRoomCar>();
					car.stall = spot;
					// Each spot owns a car object with its own sprite, and that car's stall points
					// back at the spot.
					car.sprite = carObject.AddComponent<UISprite>();
				}
			}

			GameObject panel = Make("car panel", root, 0f, -150f);
			ShowRoomManager manager = Make("manager", root, 0f, 0f).AddComponent<ShowRoomManager>();
			manager.goCarDescription = panel;
			manager.carDescription_Name = Make("name", panel, 0f, 0f).AddComponent<UILabel>();
			manager.carDescription_Details = Make("details", panel, 0f, -40f).AddComponent<UILabel>();
			manager.carDescription_ButtonUpgrade = Button("upgrade button", panel, -200f);
			manager.carDescription_ButtonShowRoom = Button("showroom button", panel, 200f);
			manager.carCamera = carCamera.GetComponent<Camera>();
			manager.carUIRoot = uiRoot;
			manager.zoomedCameraOffset = new Vector3(0f, 0.2f, 0f);

			GameObject background = Make("background", root, 0f, 0f, 10f);
			// The collider spans the whole screen, sized from Screen at build time; its z of 10
			// puts it further from the cameras than the other UI objects.
			background.AddComponent<Collider>().size = new Vector3(Screen.width, Screen.height, 1f);
			ShowroomNGUIInput input = background.AddComponent<ShowroomNGUIInput>();
			input.root = uiRoot;
			input.threshold = 0.25f;
			ShowRoomInputManager inputManager = Make("input manager", root, 0f, 0f).AddComponent<ShowRoomInputManager>();
			inputManager.uiCamera = uiCamera.GetComponent<UICamera>();
			inputManager.threshold = 0.25f;
			// Presses and releases on the background reach the input manager through this
			// trigger's event delegates, which the "touch" command drives.
			UIEventTrigger trigger = background.AddComponent<UIEventTrigger>();
			trigger.onPress.Add(new EventDelegate(inputManager.Vector3groundPress));
			trigger.onRelease.Add(new EventDelegate(inputManager.Vector3groundRelease));

			GameObject message = Make("message", root, 0f, 300f);
			message.AddComponent<ShowroomMessage>().label = message.AddComponent<UILabel>();

			// Dialogs sit at z -5, nearer the cameras than the pages and the background.
			GameObject dialogs = Make("dialogs", root, 0f, 0f, -5f);
			DialogManager dialogManager = dialogs.AddComponent<DialogManager>();
			dialogManager.alert = Make("alert", dialogs, 0f, 0f);
			dialogManager.alertText = Make("text", dialogManager.alert, 0f, 50f).AddComponent<UILabel>();
			dialogManager.alertButton = Make("button", dialogManager.alert, 0f, -50f).AddComponent<UILabel>();
			// The alert stays hidden until DialogManager.Show activates it.
			dialogManager.alert.SetActive(false);
			DialogSelectShowroomCar replace = dialogs.AddComponent<DialogSelectShowroomCar>();
			replace.dialog = Make("replace dialog", dialogs, 0f, 0f);
			// One slot per stall, numbered from 1 and spaced 400 apart around the centre: -400, 0
			// and 400 for three stalls.
			for (int stall = 1; stall <= CarDefinitionMaster.SHOWROOM_STALLS; stall++)
			{
				GameObject slot = Make("slot " + stall, replace.dialog, (stall - 1 - (CarDefinitionMaster.SHOWROOM_STALLS - 1) / 2f) * 400f, 0f);
				slot.AddComponent<Collider>().size = new Vector3(300f, 200f, 1f);
				ReplaceCarItem item = slot.AddComponent<ReplaceCarItem>();
				item.stallNumber = stall;
				item.labelName = slot.AddComponent<UILabel>();
				item.sprite = Make("sprite", slot, 0f, 50f).AddComponent<UISprite>();
			}
			// Hidden until DialogManager.Show is handed this dialog.
			replace.dialog.SetActive(false);
			Audio();
		});
	}

	public static void Game()
	{
		Host.Load(delegate
		{
			GameObject road = Make("road", null, 0f, 0f);
			// The road runs from (-6,-4) up to (-6,0), bends along a Bézier curve to (-3,3), then
			// runs straight to (6,3); each segment starts where the one before it ends.
			RoadSegment straight = Segment("straight", road, new Vector3(-6f, -4f, 0f), new Vector3(-6f, 0f, 0f));
			RoadSegment curve = Segment("curve", road, new Vector3(-6f, 0f, 0f), new Vector3(-3f, 3f, 0f));
			curve.curveType = RoadSegment.RoadCurveType.BEZIER;
			curve.startHandle = new Vector3(-6f, 2f, 0f);
			curve.endHandle = new Vector3(-5f, 3f, 0f);
			RoadSegment avenue = Segment("avenue", road, new Vector3(-3f, 3f, 0f), new Vector3(6f, 3f, 0f));
			// Links the segments in driving order; avenue gets no nextSegment, so it is the last
			// one.
			straight.nextSegment = curve;
			curve.nextSegment = avenue;
			// The sensor stands on the avenue, which runs along y 3, and moves a vehicle passing
			// it to z -1.
			GameObject sensor = Make("layer sensor", null, 1.5f, 3f);
			sensor.tag = "ChangeLayerSensor";
			sensor.AddComponent<Collider>();
			sensor.AddComponent<ChangeLayerSensorData>().z = -1f;

			GameObject ufo = Make("UFO", null, 0f, 0f, -5f);
			GameObject flyingPart = Make("flying part", ufo, 0f, 0f);
			// The beam target, the beam and the engine all start inactive.
			Make("beam target", flyingPart, 1f, 0f).SetActive(false);
			GameObject beam = Make("beam", flyingPart, 0.5f, 0f);
			beam.AddComponent<PackedSprite>();
			beam.SetActive(false);
			Make("engine", flyingPart, -0.5f, 0f).SetActive(false);
			Make("shadow", ufo, 0.2f, -0.2f, 1f);
			ufo.AddComponent<UFO>();
			ParkedCar("parked car", 0f, 0f);
			ParkedCar("far car", 4f, -2f);

			GameObject effects = Make("effects", null, 0f, 0f);
			effects.AddComponent<VisualEffectManager>();
			// ObjectPool.GetObjectForType picks among these prefabs by their names.
			effects.AddComponent<ObjectPool>().objectPrefabs = new GameObject[] { Effect("prefabSmoke"), Effect("prefabExplosion"), Effect("prefabExpWham"), Effect("prefabPlusOne") };
			Audio();
			Volume("music volume", true, -6f);
			Volume("sfx volume", false, -5f);

			// The editor starts in editing mode, with car injection, events and collisions off and
			// roads and their handles shown.
			EditorMode editor = Make("editor", null, 0f, 0f).AddComponent<EditorMode>();
			editor.editing = true;
			editor._canInjectCars = false;
			editor._runEvents = false;
			editor._ignoreCollision = true;
			editor._showRoads = true;
			editor._showRoadHandles = true;
			GameObject testingPanel = Make("testing panel", null, 0f, -4.5f);
			testingPanel.AddComponent<HideAtRelease>();
			testingPanel.AddComponent<UILabel>().text = "testing build";
			EditorChallengeData challenge = Make("challenge", null, 0f, 0f).AddComponent<EditorChallengeData>();
			challenge.world = 1;
			challenge.index = 1;
			Make("levels", null, 0f, 0f).AddComponent<LevelEditor>();
			GameObject layers = Make("layers", null, 0f, 0f, 1f);
			foreach (string layer in new string[] { "bottom", "middle", "top" })
				Make("downtown_" + layer, layers, 0f, 0f);

			// A new game resets the statics, then the game's injector puts vehicles on the road.
			BaseVehicle.StaticInit();
			// Statics are reset before any vehicle is made, so a pause left over from an earlier
			// game does not hold the new vehicles.
			Tram.StaticInit();
			// The tram drives on its own spec at speed 2; the car takes the first car definition,
			// the taxi, at speed 3.
			Vehicle<Tram>("tram", straight).Init(straight, new CarSpec { carId = "tram", name = "Tram", speed = 2f });
			Vehicle<Car>("car", curve).Init(curve, CarDefinitionMaster.cars[0].data);
		});
	}

	/// <summary>
	/// The parent is set before the position, so x, y and z are relative to the parent; with no
	/// parent the object stays at the top level.
	/// </summary>
	private static GameObject Make(string name, GameObject parent, float x, float y, float z = 0f)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	private static NGUIBLabelButton Button(string name, GameObject panel, float x)
	{
		// Every button sits 100 units below its panel, with its label on a child object.
		GameObject go = Make(name, panel, x, -100f);
		NGUIBLabelButton button = go.AddComponent<NGUIBLabelButton>();
		button.label = Make("label", go, 0f, 0f).AddComponent<UILabel>();
		return button;
	}

	/// <summary>
	/// Every public AudioClip field gets a one-second clip named after the field, so Program.Read
	/// can look clips up by those names.
	/// </summary>
	private static void Audio()
	{
		GameObject go = Make("audio", null, 0f, 0f);
		SolvaRaAudioManager audio = go.AddComponent<SolvaRaAudioManager>();
		foreach (FieldInfo field in typeof(SolvaRaAudioManager).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (field.FieldType == typeof(AudioClip))
				field.SetValue(audio, new AudioClip(field.Name, 1f));
			else if (field.FieldType == typeof(AudioSource) && field.Name != "coin")
			{
				AudioSource music = Make(field.Name, go, 0f, 0f).AddComponent<AudioSource>();
				music.clip = new AudioClip(field.Name, 60f);
				music.loop = true;
				music.playOnAwake = false;
				field.SetValue(audio, music);
			}
		}
		audio.crashSounds = new AudioClip[] { new AudioClip("crash 1", 1f), new AudioClip("crash 2", 1f) };
	}

	private static RoadSegment Segment(string name, GameObject road, Vector3 start, Vector3 end)
	{
		RoadSegment segment = Make(name, road, start.x, start.y).AddComponent<RoadSegment>();
		segment.end = end;
		return segment;
	}

	private static T Vehicle<T>(string name, RoadSegment segment) where T : BaseVehicle, new()
	{
		// The vehicle starts at its segment's start point; RoadSegmentMover is added before T,
		// because BaseVehicle.Init fetches it with GetComponent.
		GameObject go = Make(name, null, segment.GetStartX(), segment.GetStartY());
		go.AddComponent<RoadSegmentMover>();
		go.AddComponent<PackedSprite>();
		go.AddComponent<Collider>().size = new Vector3(0.5f, 0.5f, 0.5f);
		return go.AddComponent<T>();
	}

	// A car parked off the road, whose collider stands two levels under it.
	private static void ParkedCar(string name, float x, float y)
	{
		GameObject go = Make(name, null, x, y);
		go.tag = "Car";
		// The rigidbody is put to sleep right away, so it stays put until something wakes it.
		go.AddComponent<Rigidbody>().Sleep();
		Make("collider", Make("body", go, 0f, 0f), 0f, 0f).AddComponent<Collider>().size = new Vector3(0.6f, 0.6f, 0.6f);
	}

	private static GameObject Effect(string name)
	{
		GameObject prefab = Host.Asset(name);
		// ExpireObject gives the copy back to the pool one second after its Init.
		prefab.AddComponent<ExpireObject>().lifeTime = 1f;
		prefab.AddComponent<PackedSprite>();
		return prefab;
	}

	private static void Volume(string name, bool music, float x)
	{
		// Volume controls sit along the top at y 4.5, with music on the left and sound effects to
		// its right.
		GameObject go = Make(name, null, x, 4.5f);
		VolumeControl control = go.AddComponent<VolumeControl>();
		control.music = music;
		control.label = go.AddComponent<UILabel>();
	}
}
