// The engine's part: builds the game's four scenes in code, holding only what the scripts look up,
// and registers them with the engine stand-in by build index.
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using UnityStandardAssets.Utility;
using UnityStandardAssets.Water;

public static class Scenes
{
	/// <summary>
	/// Build indices: Register ties each to its builder, and Program loads Menu first.
	/// </summary>
	public const int Menu = 0, PaintShop = 1, LevelSelection = 2, Gameplay = 3;
	/// <summary>
	/// The order gives each machine its group index g: 0 cutter, 1 driller, 2 scoop, 3 dumper.
	/// BuildGameplay, BuildPaintShop and Machine all rely on it.
	/// </summary>
	public static readonly string[] Machines = { "Cutter", "Driller", "Scoop", "Dumper" };
	// The work of each level, from 1; level 11 is the free drive.
	public static readonly string[] Work = { null, "cutter", "driller", "stones", "sand", "driller", "cutter", "sand", "cutter", "stones", "cutter", null };

	/// <summary>
	/// Each of these fields is set only when its scene's Build method runs, so it stays null until
	/// then.
	/// </summary>
	public static MainMenuScript menu;
	public static PaintShopScript paintShop;
	public static ModeSelection modeSelection;
	public static LevelSelectionScriptNew levelSelection;
	public static LevelManager levelManager;
	public static VehicleManager vehicleManager;
	public static GameController game;
	public static GameCompleteScript complete;
	public static CameraController cameras;
	public static ToolInput tools;
	public static ExcavatorWorkingToolsInput arm;
	public static DumperWorkingToolInput dumperInput;
	public static RateUsScript rateUs;
	public static SteeringWheel steeringWheel;
	public static GameObject mainCamera, moveToNext, sea, flag;

	public static void Register()
	{
		// Only builder methods are handed over here; no scene objects exist yet.
		Host.RegisterScene(Menu, BuildMenu);
		Host.RegisterScene(PaintShop, BuildPaintShop);
		Host.RegisterScene(LevelSelection, BuildLevelSelection);
		Host.RegisterScene(Gameplay, BuildGameplay);
		// Built now, unparented and active: "scoopstone" carries the dropedsand tag and
		// "scoopstone1" the DropedStone tag.
		Host.RegisterPrefab("scoopstone", Make("scoopstone", null, true, "dropedsand"));
		Host.RegisterPrefab("scoopstone1", Make("scoopstone1", null, true, "DropedStone"));
	}

	/// <summary>
	/// Any child of a RectTransform gets a RectTransform itself, so everything under a canvas stays
	/// a UI object. The tag is set first, then the parent, and the active state last.
	/// </summary>
	public static GameObject Make(string name, GameObject parent, bool active = true, string tag = "Untagged")
	{
		GameObject o = parent != null && parent.transform is RectTransform ? new GameObject(name, typeof(RectTransform)) : new GameObject(name);
		o.tag = tag;
		if (parent != null)
			o.transform.SetParent(parent.transform);
		o.SetActive(active);
		return o;
	}

	/// <summary>
	/// The collider keeps its default size of one, so the trigger is a 1 by 1 by 1 box around the
	/// object.
	/// </summary>
	static GameObject Trigger(string name, GameObject parent, bool active, string tag)
	{
		GameObject o = Make(name, parent, active, tag);
		o.AddComponent<Collider>().isTrigger = true;
		return o;
	}

	// A dialog whose Text lies depth children down; the dialog's own Image fills.
	static GameObject Dialog(string name, GameObject parent, int depth)
	{
		// With depth 2 this makes ObjectiveDialog/ObjectiveDialogPanel/ObjectiveDialogPanelPanel
		// with the Text at the bottom. That is the path that CutterWorking's
		// GetChild(0).GetChild(0) reads. The dialog starts inactive and empty.
		GameObject dialog = Make(name, parent, false), o = dialog;
		dialog.AddComponent<Image>().fillAmount = 0f;
		for (int i = 0; i < depth; i++)
			o = Make(name + "Panel", o);
		o.AddComponent<Text>();
		return dialog;
	}

	static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}

	/// <summary>
	/// Every call makes a new SoundManager, so each scene gets its own, with three sources: its
	/// own, Music and CraneParts.
	/// </summary>
	static SoundManager Sound()
	{
		GameObject o = Make("SoundManager", null);
		SoundManager s = o.AddComponent<SoundManager>();
		s.source = o.AddComponent<AudioSource>();
		s.source1 = Make("Music", o).AddComponent<AudioSource>();
		s.source2 = Make("CraneParts", o).AddComponent<AudioSource>();
		// Music starts playing as soon as the manager is built.
		s.source1.Play();
		s.buttonClip = Clip("click");
		s.horn = Clip("horn");
		s.gameoverclip = Clip("gameover");
		s.gamecompleteclip = Clip("gamecomplete");
		s.drillSound = Clip("drill");
		s.cuttersound = Clip("cutter");
		s.StoneCollide = Clip("stonecollide");
		s.CranePart = Clip("cranepart");
		return s;
	}

	static void BuildMenu()
	{
		GameObject o = Make("MainMenu", null);
		menu = o.AddComponent<MainMenuScript>();
		menu.sound1 = Sound();
		o.AddComponent<Constants>();
	}

	static void BuildPaintShop()
	{
		// Made directly with a RectTransform, so everything Make places under it gets one too.
		GameObject canvas = new GameObject("Canvas", typeof(RectTransform));
		paintShop = canvas.AddComponent<PaintShopScript>();
		paintShop.sound = Sound();
		// Vehicles has no parent, so its groups use plain transforms. Each machine gets two
		// inactive paint variants, such as Cutter0 and Cutter1.
		paintShop.vehicles = Make("Vehicles", null);
		foreach (string machine in Machines)
		{
			GameObject group = Make(machine, paintShop.vehicles);
			for (int paint = 0; paint < 2; paint++)
				Make(machine + paint, group, false);
		}
		paintShop.ExcavatorPanel = Make("ExcavatorPanel", canvas);
		paintShop.DumperPanel = Make("DumperPanel", canvas);
		// Shares the paint shop's canvas and SoundManager.
		modeSelection = canvas.AddComponent<ModeSelection>();
		modeSelection.sound = paintShop.sound;
	}

	static void BuildLevelSelection()
	{
		GameObject canvas = new GameObject("Canvas", typeof(RectTransform));
		levelSelection = canvas.AddComponent<LevelSelectionScriptNew>();
		levelSelection.sound = Sound();
		// Lock1 to Lock10, all inactive; index i stands for level i + 1.
		levelSelection.levelsLock = new GameObject[10];
		for (int i = 0; i < 10; i++)
			levelSelection.levelsLock[i] = Make("Lock" + (i + 1), canvas, false);
		levelSelection.loading = Make("Loading", canvas, false);
		levelSelection.listener = Make("Camera", null).AddComponent<AudioListener>();
	}

	static void BuildGameplay()
	{
		SoundManager sound = Sound();
		GameObject canvas = new GameObject("Canvas", typeof(RectTransform));
		// Depth 2 for the objective dialog; MoveToNext gets depth 1, so its Text sits at
		// MoveToNext/MoveToNextPanel.
		GameObject objective = Dialog("ObjectiveDialog", canvas, 2);
		moveToNext = Dialog("MoveToNext", canvas, 1);
		GameObject controls = Make("Controls", canvas);
		// All three input components live on one Controls object and share the scene's
		// SoundManager.
		tools = controls.AddComponent<ToolInput>();
		tools.sound1 = sound;
		arm = controls.AddComponent<ExcavatorWorkingToolsInput>();
		arm.sound1 = sound;
		dumperInput = controls.AddComponent<DumperWorkingToolInput>();
		dumperInput.sound1 = sound;
		dumperInput.DumperBodySlider = Make("DumperBodySlider", controls).AddComponent<Slider>();
		// The tool icon lies at child path 3, 2, 0 of the excavator panel.
		GameObject excavatorPanel = Make("ExcavatorControls", canvas, false);
		arm.RotateInputSlider = Make("RotateSlider", excavatorPanel).AddComponent<Slider>();
		arm.BoomInputSlider = Make("BoomSlider", excavatorPanel).AddComponent<Slider>();
		arm.DipperInputSlider = Make("DipperSlider", excavatorPanel).AddComponent<Slider>();
		// Tool becomes child 3, after the three sliders. Inside it, ToolSlider, ToolLabel and
		// ToolButton take 0, 1 and 2, and Icon is ToolButton's child 0.
		GameObject tool = Make("Tool", excavatorPanel);
		arm.ToolInputSlider = Make("ToolSlider", tool).AddComponent<Slider>();
		Make("ToolLabel", tool);
		Make("Icon", Make("ToolButton", tool)).AddComponent<Image>();

		GameObject levels = Make("LevelManager", null);
		levels.transform.localPosition = new Vector3(-30f, 0f, 0f);
		// Level n becomes child n - 1 of LevelManager, which is the index Play.Level and
		// CutterWorking read from LevelNo - 1. All eleven start inactive.
		for (int n = 1; n <= 11; n++)
		{
			string work = Work[n];
			GameObject level = Make("Level" + n, levels, false), parking = Make("Parking", level);
			// No work gives 0 parkings (level 11), a cutter level or level 5 gives 2, and any
			// other gives 4. So level 1 gets 2, level 2 gets 4, and level 3 gets 4.
			int parkings = work == null ? 0 : work == "cutter" || n == 5 ? 2 : 4;
			for (int i = 0; i < parkings; i++)
				Trigger("Parking" + i, parking, i == 0, "parking");
			for (int i = 0; i < (work == "cutter" ? 2 : 0); i++)
				Trigger("Stone" + i, level, true, "stone");
			// Level 2 gets three drill stones and level 5 gets two. Each has an inactive DustStorm
			// child holding a ParticleSystem.
			for (int i = 0; i < (work != "driller" ? 0 : n == 2 ? 3 : 2); i++)
				Make("DustStorm", Trigger("DrillStone" + i, level, true, "drilstone"), false).AddComponent<ParticleSystem>();
			// Exactly three, because Play.Excavation reads stones 0 to 2 on levels 3 and 9.
			for (int i = 0; i < (work == "stones" ? 3 : 0); i++)
				Trigger("DropedStone" + i, level, true, "DropedStone");
			if (work == "sand")
				Trigger("SandHeap", level, true, "sanddheri").transform.localScale = new Vector3(1f, 1f, 1.1f);
			// Every level, the free drive included, gets a water trigger; CutterWorking fails the
			// level when it touches one.
			Trigger("Water", level, true, "water");
		}
		// Added only after all eleven levels exist as its children.
		levelManager = levels.AddComponent<LevelManager>();
		levelManager.objectivedialoge = objective;
		levelManager.Modes = Make("ModesPanel", canvas, false);

		// Its children become the four machine groups, built at the end of this method.
		GameObject vehicles = Make("VehicleManager", null);
		vehicleManager = vehicles.AddComponent<VehicleManager>();
		levelManager.vehicleManage = vehicleManager;
		game = canvas.AddComponent<GameController>();
		complete = canvas.AddComponent<GameCompleteScript>();
		complete.sound1 = sound;
		// Starts inactive; Program judges a level won by whether it is active. NextBtn lies inside
		// it.
		complete.levelcomp = Make("LevelComplete", canvas, false);
		complete.NextBtn = Make("NextButton", complete.levelcomp);
		complete.levelfail = Make("LevelFail", canvas, false);
		complete.timeup = Make("TimeUp", canvas, false);
		complete.warning = Make("Warning", canvas, false);
		game.sound1 = sound;
		game.ObjectiveDialoge = objective;
		game.pausedialog = Make("PauseDialog", canvas, false);
		game.rateusdialoge = Make("RateUsDialog", canvas, false);
		rateUs = game.rateusdialoge.AddComponent<RateUsScript>();
		rateUs.rateusdialoge = game.rateusdialoge;
		game.stopdialoge = Make("StopTrainDialog", canvas, false);
		game.liftFromtrain = Make("LiftFromTrainDialog", canvas, false);
		game.liftFromStation = Make("LiftFromStationDialog", canvas, false);
		game.gearup = Make("GearUp", canvas, false);
		game.geardown = Make("GearDown", canvas, false);
		game.gearNeutral = Make("GearNeutral", canvas);
		game.race = Make("RacePedal", canvas);
		game.brake = Make("BrakePedal", canvas);
		game.steeringWheel = Make("SteeringWheel", canvas, false);
		// Made on the inactive wheel object, then handed to every car below.
		steeringWheel = game.steeringWheel.AddComponent<SteeringWheel>();
		game.buttonSteer = Make("SteerButtons", canvas);
		Make("FPS", canvas).AddComponent<FPSDisplay>().txt = Make("FPSText", canvas).AddComponent<Text>();

		mainCamera = Make("MainCamera", null);
		mainCamera.AddComponent<SmoothFollow>();
		cameras = mainCamera.AddComponent<CameraController>();
		cameras.MainCam = mainCamera;
		// Five buttons, as each machine has five camera anchors under Body/CamerasPos.
		cameras.BlinkCamBtns = new GameObject[5];
		for (int i = 0; i < 5; i++)
			cameras.BlinkCamBtns[i] = Make("CamButton" + i, canvas);
		mainCamera.AddComponent<SepiaTone>().shader = new Shader();
		mainCamera.AddComponent<Twirl>().shader = new Shader();
		mainCamera.AddComponent<Vortex>().shader = new Shader();
		levelManager.maincam = mainCamera;
		sea = Make("Sea", null);
		// The two values are stored in the material's name-keyed dictionaries, where anything that
		// reads them by name finds them.
		sea.AddComponent<Renderer>().sharedMaterial = new Material(new Shader());
		sea.GetComponent<Renderer>().sharedMaterial.SetVector("WaveSpeed", new Vector4(2f, 1f, -1f, 0.5f));
		sea.GetComponent<Renderer>().sharedMaterial.SetFloat("_WaveScale", 0.5f);
		sea.AddComponent<WaterBasic>();
		flag = Make("Flag", null);
		flag.AddComponent<Animation>().clip = new AnimationClip { name = "Wave" };
		flag.AddComponent<AnimationDelay>();

		vehicleManager.cam = cameras;
		vehicleManager.controllers = game;
		vehicleManager.minimap = Make("MiniMap", null).AddComponent<bl_MiniMap>();
		vehicleManager.minimapCompass = Make("Compass", null).AddComponent<bl_MMCompass>();
		vehicleManager.ExcavatorControl = excavatorPanel;
		vehicleManager.DumperControls = Make("DumperControls", canvas, false);
		vehicleManager.levelManager = levels;
		// Sprite order: cutter, drill, scoop.
		vehicleManager.tools = new[] { new Sprite { name = "cutter" }, new Sprite { name = "drill" }, new Sprite { name = "scoop" } };
		vehicleManager.cutterbtn = Make("CutterButton", canvas, false);
		vehicleManager.Drillerbtn = Make("DrillButton", canvas, false);

		// All groups are made before any variant, so group g is child g of VehicleManager, in the
		// order of Machines.
		GameObject[] groups = new GameObject[4];
		for (int g = 0; g < 4; g++)
			groups[g] = Make(Machines[g], vehicles);
		for (int g = 0; g < 4; g++)
			for (int paint = 0; paint < 2; paint++)
			{
				GameObject m = Make(Machines[g] + paint, groups[g], false);
				// With the group and VehicleManager at the origin, the cutter stands at x 0, the
				// driller at 20, the scoop at 40 and the dumper at 60.
				m.transform.localPosition = new Vector3(g * 20f, 0f, 0f);
				m.AddComponent<Rigidbody>().mass = 2000f;
				GameObject camerasPos = Make("CamerasPos", Make("Body", m));
				// The dumper's child 1 is its body, with the sand heap at its child 0.
				GameObject backBody = g == 3 ? Make("BackBody", m) : null;
				for (int i = 0; i < 5; i++)
					Make("CameraAnchor" + i, camerasPos);
				// Every variant shares the one steering wheel and gets four WheelColliders under
				// Wheels, plus four tyres with rims under Tyres.
				CarController car = m.AddComponent<CarController>();
				car.steerwheel = steeringWheel;
				car.enginePower = 1500f;
				car.wheels = Make("Wheels", m);
				car.tyre = Make("Tyres", m);
				for (int i = 0; i < 4; i++)
				{
					Make("Wheel" + i, car.wheels).AddComponent<WheelCollider>();
					Make("Rim", Make("Tyre" + i, car.tyre));
				}
				car.BackLights = Make("BackLights", m, false);
				car.ReverseLights = Make("ReverseLights", m, false);
				Make("FrontLights", m, false);
				Make("Arrow", m, false).AddComponent<ArrowTarget>().levelManager = levels;
				CarAudioController carAudio = m.AddComponent<CarAudioController>();
				carAudio.carIdle_audio = m.AddComponent<AudioSource>();
				carAudio.caridle = Clip("idle");
				GameObject chain = Make("Chain", m);
				chain.AddComponent<Renderer>().material = new Material(new Shader());
				chain.AddComponent<ChangeChainTexture>();
				// The cutter, driller and scoop get a nested arm: CraneBase, Boom, Dipper, Bucket.
				// Turning a part carries the ones below it. The dumper has no arm.
				if (g < 3)
				{
					craneworking crane = m.AddComponent<craneworking>();
					crane.toolsInput = arm;
					crane.CraneBase = Make("CraneBase", m);
					crane.Boom = Make("Boom", crane.CraneBase);
					crane.Dipper = Make("Dipper", crane.Boom);
					crane.Bucket = Make("Bucket", crane.Dipper);
				}
				if (g == 0)
				{
					CutterWorking cutter = m.AddComponent<CutterWorking>();
					cutter.cutterbtn = vehicleManager.cutterbtn;
					cutter.levelManager = levels;
					cutter.ObjectiveDialoge = objective;
					cutter.gamecond = complete;
				}
				else if (g == 1)
				{
					DrillerWorking driller = m.AddComponent<DrillerWorking>();
					driller.drillbtn = vehicleManager.Drillerbtn;
					driller.drillVerma = Make("Drill", m);
					driller.drillVerma.AddComponent<Animation>();
					driller.vehicleManager = vehicleManager;
					// Given the whole cutter group, not one paint variant.
					driller.CutterExcavator = groups[0];
					driller.levelManager = levels;
					driller.ObjectiveDialoge = objective;
					driller.camControl = cameras;
					driller.moveToNext = moveToNext;
					driller.gamecond = complete;
				}
				else if (g == 2)
				{
					ScoopWorking scoop = m.AddComponent<ScoopWorking>();
					// This works only because craneworking, with its Bucket, is added earlier in
					// this same pass.
					scoop.scoop = m.GetComponent<craneworking>().Bucket;
					// The reach of the scoop's ray: the dumper stands 20 to its side.
					scoop.distance = 20f;
					// Three inactive children of the bucket, which is what turns with the arm.
					Make("ScoopParticles", scoop.scoop, false);
					scoop.scoopice = Make("ScoopSand", scoop.scoop, false);
					scoop.scoopstone = Make("ScoopStone", scoop.scoop, false);
					scoop.ObjectiveDialoge = objective;
					scoop.vehicle = vehicleManager;
					scoop.DumperTruck = groups[3];
					scoop.levelManager = levels;
					scoop.gamecond = complete;
				}
				else
				{
					DumperTruckWorking dumper = m.AddComponent<DumperTruckWorking>();
					// backBody is only made for g == 3, so it is never null here.
					dumper.DumperBackBody = backBody;
					Make("Heap", backBody, false);
					dumper.DumperBackBar = Make("BackBar", m);
					dumper.DumperController = vehicleManager.DumperControls;
					// The truck and the dumper input share one slider, so moving it in the input
					// reaches the truck.
					dumper.DumperBodySlider = dumperInput.DumperBodySlider;
					// A 4 by 2 by 6 trigger box that Play.Excavation finds by name and touches
					// when the scoop unloads.
					Trigger("UpperCollider", m, true, "dumperuppercollider").GetComponent<Collider>().size = new Vector3(4f, 2f, 6f);
					CheckDropedIce check = m.AddComponent<CheckDropedIce>();
					check.vehicle = vehicleManager;
					check.gamecond = complete;
					check.scoopExcavator = groups[2];
					check.levelManager = levels;
					check.MoveToNextText = moveToNext;
					check.sound = sound;
				}
			}
	}

	// The variant of machine group g in its saved paint.
	public static GameObject Machine(int g)
	{
		// The keys follow the order of Machines. A missing pref reads as 0, which picks variant 0;
		// scooptexture 1 picks VehicleManager/Scoop/Scoop1.
		string[] keys = { "cuttertexture", "drillertexture", "scooptexture", "dumpertexture" };
		return vehicleManager.transform.GetChild(g).GetChild(PlayerPrefs.GetInt(keys[g])).gameObject;
	}
}
