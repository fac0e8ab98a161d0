// The hangar: in 2D five stations the camera moves between (missions map, planes, settings, the
// first-start mode choice, shop); in 3D the gaze menu with the calibration spot.
using UnityEngine;
using static Example.Build;

namespace Example
{
	public static partial class Scenes
	{
		/// <summary>
		/// The collider is 1.6×0.8×0.2 and not a trigger. A null label falls back to the object's
		/// name, so Button("Tip", p, 0, 0) shows "Tip".
		/// </summary>
		static GameObject Button(string name, GameObject parent, float x, float y, string label = null)
		{
			GameObject b = Obj(name, parent, x, y, 0).Box(1.6f, 0.8f, 0.2f);
			b.Text(label ?? name);
			return b;
		}

		/// <summary>
		/// This is a Button plus a Pointer child one unit to its left. The pointer is handed back
		/// through out so the caller can give it to the component that marks the toggle.
		/// </summary>
		static GameObject Toggle(string name, GameObject parent, float x, float y, out GameObject pointer)
		{
			GameObject b = Button(name, parent, x, y);
			pointer = Obj("Pointer", b, -1, 0, 0).Shape();
			return b;
		}

		/// <summary>
		/// Both the 2D stations and the 3D gaze menu are built into the same scene. world2D carries
		/// HideIn3D and world3D carries HideIn2D.
		/// </summary>
		static void Hangar()
		{
			Spawn("GlobalAudio");
			// The music object is tagged Music. Its looping source does not start on awake, and it
			// is the only entry in PlayMusic's array.
			GameObject music = Obj("Music").Tag("Music");
			AudioSource track = music.Add<AudioSource>(a => { a.loop = true; a.playOnAwake = false; });
			music.Add<PlayMusic>(p => p.audioSources = new[] { track });
			Obj("Analytics").Add<AnaliticsStartSession>();

			// The rig: the head tracker with the mono camera (2D) and the eye pair (3D).
			GameObject rig = Obj("Player");
			// View2D is a child of the rig, and the head with its mono camera and eye pair is
			// built under it at height 0.
			GameObject view2D = Obj("View2D", rig);
			Camera menuCam, camL, camR;
			GameObject head = Head(view2D, 0, true, out menuCam, out camL, out camR);
			// MouseFakeGyro sits on the head itself.
			head.Add<MouseFakeGyro>();

			GameObject[] stations = new GameObject[5];
			// The stations go with the rig, so the 3D spots it is moved to keep the 2D view on it.
			for (int i = 0; i < stations.Length; i++) stations[i] = Obj("Station" + i, rig, i * 100, 0, 0);
			// PosCalibration is at x 1000, the same x as the calibration screen under the 3D UI.
			// PosMenu is at the origin.
			GameObject posMenu = Obj("PosMenu", (Transform)null, 0, 0, 0);
			GameObject posCal = Obj("PosCalibration", (Transform)null, 1000, 0, 0);

			GameObject scripts = Obj("Scripts");
			scripts.Add<FadeInOut>();
			scripts.Add<ShopTest>();
			scripts.Add<LevelConfigTest>();
			scripts.Add<db>();
			MissionManager missionManager = scripts.Add<MissionManager>();
			scripts.Add<MissionSettings>();
			// PlayerPositionInMenu gets both spots and the rig's transform, not the head.
			scripts.Add<PlayerPositionInMenu>(p => { p.posCal = posCal; p.posMenu = posMenu; p.player = rig.transform; });
			// The unlock popup is built inactive at z 8. Its ClosePopup child, one unit below, has
			// its own 1.6×0.8×0.2 box.
			GameObject unlockPopup = Obj("UnlockPopup", (Transform)null, 0, 0, 8).Off();
			unlockPopup.Text("New plane unlocked!");
			Obj("ClosePopup", unlockPopup, 0, -1, 0).Box(1.6f, 0.8f, 0.2f).Add<ClosePopup>(c => c.popup = unlockPopup);
			GameObject achievementPopup = Obj("AchievementPopup", (Transform)null, 0, 0, 8).Off();
			// The five mission numbers are passed as they are. The same inactive popup objects are
			// shared with ClosePopup.
			scripts.Add<UnlockPlanes>(u => { u.missionsToUnlock = new[] { 0, 2, 5, 9, 14 }; u.popupWindow = unlockPopup; u.achievementWindow = achievementPopup; });

			GameObject world2D = Obj("Hangar2D");
			world2D.Add<HideIn3D>();
			GameObject[] arrowGroups = new GameObject[5];
			// There are five arrow groups, all under world2D at z 10. Group i belongs to station
			// i.
			for (int i = 0; i < arrowGroups.Length; i++) arrowGroups[i] = Obj("Arrows" + i, world2D, 0, 0, 10);
			// One PlayerPositionsInMenu on View2D is shared by every arrow. Its fields are filled
			// only after all stations exist.
			PlayerPositionsInMenu positions = view2D.Add<PlayerPositionsInMenu>();
			// The arrow helper puts the button in group from and offsets x by from × 100 so it
			// lands in that station's column. For example, arrow("ArrowPlanes", 0, 1, 9, −4) sits
			// at x 9 in group 0 and targets station 1 at x 100, with group 1 as its screen.
			System.Func<string, int, int, float, float, PlayerPositionArrow> arrow = (name, from, to, x, y) =>
				Button(name, arrowGroups[from], from * 100 + x, y, name).Add<PlayerPositionArrow>(a => { a.playerPosition = positions; a.targetPosition = stations[to].transform; a.targetScreen = arrowGroups[to]; });

			// Station 0: the missions map.
			GameObject map = Obj("Map", world2D, 0, 0, 10);
			// AnaliticsScreen on the map gets the screen name "Hangar".
			map.Add<AnaliticsScreen>(a => a.screen = "Hangar");
			GameObject gu = Obj("GUI", map);
			GameObject starsGroup = Obj("StarsGroup", map);
			Material starOn = Mat("StarOn"), starOff = Mat("StarOff");
			// MissionSet2 starts inactive. Markers 0 to 9 go under set 1 and markers 10 to 19
			// under set 2.
			GameObject set1 = Obj("MissionSet1", map), set2 = Obj("MissionSet2", map).Off();
			GameObject[] markers = new GameObject[20];
			for (int m = 0; m < markers.Length; m++)
			{
				// x = −9 + 2 × (m % 10), so Mission1 is at −9, Mission10 at 9, and Mission11
				// starts again at −9 in the second set.
				GameObject marker = Obj("Mission" + (m + 1), m < 10 ? set1 : set2, -9 + 2 * (m % 10), 1, 0);
				// Three stars per marker sit at x −0.4, 0 and 0.4, 0.6 below the marker.
				for (int s = 0; s < 3; s++) Obj("Star" + s, marker, -0.4f + 0.4f * s, -0.6f, 0).Shape();
				Obj("Lock", marker).Shape();
				GameObject unlock = Obj("UnlockTime", marker, 0, 0.6f, 0);
				// The renderer from Shape is kept and handed to TimeToUnlockMissionLabel as its
				// only renderer.
				Renderer unlockRenderer = unlock.Shape().GetComponent<Renderer>();
				unlock.Text("");
				unlock.Add<TimeToUnlockMissionLabel>(t => t.renderers = new[] { unlockRenderer });
				markers[m] = marker;
			}
			// The pawn starts at (−9, 1.5), half a unit above Mission1's marker.
			GameObject pawn = Obj("Pawn", map, -9, 1.5f, 0).Shape();
			PionekMoveToPos pawnMove = pawn.Add<PionekMoveToPos>();
			// These MissionManager fields are set after the component was added, so its Awake has
			// already run without them.
			missionManager.missions = markers;
			missionManager.starActive = starOn;
			missionManager.starInactive = starOff;
			missionManager.pawn = pawnMove;
			// The two map meshes sit at z 1 and 1.1 behind the markers. Map2 is slightly further
			// back so they do not share a depth.
			GameObject map1 = Obj("Map1Mesh", map, 0, 0, 1).Shape(), map2 = Obj("Map2Mesh", map, 0, 0, 1.1f).Shape();
			Animator shadow = Obj("Shadow", map).Add<Animator>(), mapAnim = map.Add<Animator>();
			ChangeMapManager changeMap = map.Add<ChangeMapManager>(c =>
			{
				c.shadow = shadow; c.mapAnim = mapAnim; c.missionSet1 = set1; c.missionSet2 = set2; c.pawns = pawn;
				c.map1Mesh = map1; c.map2Mesh = map2; c.map1mat = Mat("Map1"); c.map2mat = Mat("Map2"); c.map1NEWmat = Mat("Map1New"); c.map2NEWmat = Mat("Map2New");
			});
			Button("ChangeMapButton", gu, 8, -3, "Other map").Add<ChangeMapButton>(c => c.changeMapMan = changeMap);
			GameObject descWindow = Obj("DescriptionWindow", map, 0, 0, -1).Off();
			TextMesh descText = Obj("DescriptionText", descWindow, 0, 1, 0).Text();
			// The darkness box spans 20×12 in front of the map. Its collider is switched off right
			// after it is added.
			Animator darkness = Obj("Darkness", map, 0, 0, -0.5f).Box(20, 12, 0.1f).Add<Animator>();
			darkness.collider.enabled = false;
			// MissionDescription is given the window, its text, the darkness, the GUI group and
			// the stars group. ButtonDesc and ButtonDescBack reach it through these references.
			MissionDescription description = map.Add<MissionDescription>(d => { d.window = descWindow; d.text = descText; d.darkness = darkness; d.gu = gu; d.Stars = starsGroup; });
			Button("DescBackButton", descWindow, 0, -2, "Back").Add<ButtonDescBack>(b => { b.missionDesc = description; b.darkness = darkness; });
			Button("DescButton", gu, -2, -3, "Briefing").Add<ButtonDesc>(b => { b.gu = gu; b.Stars = starsGroup; b.missionDesc = description; });
			Button("PlayButton", gu, 2, -3, "Fly").Add<LoadingSceneButton>(b => b.scene = "missionTemplate");
			GameObject modes = Obj("ModeButtons", gu);
			GameObject[] modePointers = new GameObject[3];
			// Each toggle writes its pointer into modePointers through out, so the array is full
			// before the loop below hands it to every GameModeButton.
			GameObject[] modeButtons = { Toggle("ArcadeButton", modes, -4, 4, out modePointers[0]), Toggle("SimulatorButton", modes, 0, 4, out modePointers[1]), Toggle("WarHeroButton", modes, 4, 4, out modePointers[2]) };
			// mode is copied inside the loop so each lambda keeps its own value. Button i gets the
			// enum value i, so the first button receives 0.
			for (int i = 0; i < modeButtons.Length; i++) { GameMode mode = (GameMode)i; modeButtons[i].Add<GameModeButton>(g => { g.gameMode = mode; g.pointers = modePointers; }); }
			// Text returns the TextMesh, so .gameObject is needed to add the label component.
			Obj("SurvivalScoreLabel", gu, -8, 4, 0).Text("0").gameObject.Add<SurvivalScoreLabelMenu>();
			arrow("ArrowPlanes", 0, 1, 9, -4);
			arrow("ArrowSettings", 0, 2, -9, -4);
			// The shop arrow is kept so GoShopButton can trigger the same move.
			PlayerPositionArrow toShop = arrow("ArrowShop", 0, 4, 9, 3);
			// The shop popup is built inactive at z −1, in front of the map, and closes through
			// its own ClosePopup.
			GameObject shopPopup = Obj("ShopPlanesPopup", map, 0, 0, -1).Off();
			shopPopup.Text("New planes in the shop");
			Button("GoShopButton", shopPopup, -1, -1, "Shop").Add<GoShopButton>(g => { g.shopPlanePopup = shopPopup; g.playerPositionArrow = toShop; });
			Button("CloseShopPopup", shopPopup, 1, -1, "Close").Add<ClosePopup>(c => c.popup = shopPopup);

			// Station 1: the planes.
			GameObject planes = Obj("Planes", world2D, 100, 0, 10);
			// planeInfo holds one details panel per plane, in plane order.
			GameObject[] planeInfo = new GameObject[5];
			for (int i = 0; i < 5; i++)
			{
				// id is copied so each lambda keeps its own index.
				int id = i;
				// Select buttons sit at x = −8, −4, 0, 4, 8.
				GameObject select = Button("SelectPlane" + (i + 1), planes, -8 + 4 * i, 2, "Plane " + (i + 1));
				select.Add<SelectPlaneButton>(s => s.planeId = id);
				// The lock sits 0.2 in front of its button. LockPlane's no is 1-based (id + 1)
				// while SelectPlaneButton's planeId is 0-based.
				Obj("Lock" + (i + 1), select, 0, 0, -0.2f).Shape().Add<LockPlane>(l => { l.no = id + 1; l.toBuyMaterial = Mat("ToBuy"); });
				// All five info panels share one spot and start inactive.
				planeInfo[i] = Obj("PlaneInfo" + (i + 1), planes, 0, -2, 0).Off();
				// There are four stat bars per plane, at y 0.5, 0, −0.5 and −1. paramNum runs from
				// 1 to 4 and planeNum is 1-based.
				for (int p = 1; p <= 4; p++) { int param = p; Obj("Stat" + p, planeInfo[i], 0, 1 - 0.5f * p, 0).Shape().Add<ScaleBar>(s => { s.paramNum = param; s.planeNum = id + 1; }); }
			}
			planes.Add<AirplaneDetails>(a => a.planeInfo = planeInfo);
			Button("BuyPlanesButton", planes, 6, -4, "Buy planes").Add<BuyItem>(b => b.item = ShopManager.ShopID.BasicPlanes.ToString());
			TextMesh kills = Obj("ScoreTable", planes, -8, -1, 0).Text();
			// The score table's number column is a second TextMesh 3 units to the right.
			kills.gameObject.Add<ScoreTable>(s => s.textNum = Obj("ScoreNumbers", planes, -5, -1, 0).Text());
			arrow("ArrowBack1", 1, 0, -9, -4);

			// Station 2: the settings, scores and services.
			GameObject settings = Obj("Settings", world2D, 200, 0, 10);
			GameObject pointer;
			// Each settings toggle hands its own Pointer child to its component.
			Toggle("MusicButton", settings, -6, 4, out pointer).Add<MusicButton>(b => b.pointer = pointer);
			GameObject soundPointer;
			Toggle("SoundButton", settings, -2, 4, out soundPointer).Add<SoundButton>(b => b.pointer = soundPointer);
			GameObject markersPointer;
			Toggle("MarkersButton", settings, 2, 4, out markersPointer).Add<MarkersButton>(b => b.pointer = markersPointer);
			GameObject gyroPointer, joyPointer, invPointer;
			GameObject gyro = Toggle("GyroButton", settings, -6, 2, out gyroPointer);
			GameObject joy = Toggle("JoyStickButton", settings, -2, 2, out joyPointer);
			GameObject joySettings = Obj("JoystickSettings", settings, 4, 1, 0);
			GameObject accSettings = Obj("AccelerometerSettings", settings, 4, -1, 0);
			// The gyro and joystick buttons get the same four references, so either one can reach
			// both pointers and both settings groups.
			gyro.Add<GyroButton>(g => { g.gyroPointer = gyroPointer; g.joyPointer = joyPointer; g.joySettings = joySettings; g.accSettings = accSettings; });
			joy.Add<JoyStickButton>(g => { g.gyroPointer = gyroPointer; g.joyPointer = joyPointer; g.joySettings = joySettings; g.accSettings = accSettings; });
			Toggle("JoystickInvertButton", joySettings, 0, 1, out invPointer).Add<JoystickInvertButton>(b => b.joyPointer = invPointer);
			// The bar is put on layer 5 before its box is added. It is scaled to 4 only after
			// JoystickSensitivityBar is added, so the component's Awake still sees unit scale. The
			// box then spans 4×0.4.
			GameObject joyBar = Obj("JoystickSensitivityBar", joySettings, 0, 0, 0).Layer(5).Box(1, 0.4f, 0.2f);
			GameObject joyBarPointer = Obj("Pointer", joyBar).Shape();
			// The bar gets the mono camera from Head as its GUI camera.
			joyBar.Add<JoystickSensitivityBar>(b => { b.guiCamera = menuCam; b.pointer = joyBarPointer; });
			joyBar.Scale(4, 1, 1);
			GameObject accBar = Obj("AccelerometerSensivityBar", accSettings, 0, 0, 0).Layer(5).Box(1, 0.4f, 0.2f);
			GameObject accBarPointer = Obj("Pointer", accBar).Shape();
			accBar.Add<AccelerometerSensivityBar>(b => { b.guiCamera = menuCam; b.pointer = accBarPointer; });
			accBar.Scale(4, 1, 1);
			Button("AchievementsButton", settings, -6, 0, "Trophies").Add<ShowAchievementsOnMouseDown>();
			GameObject submit = Button("SurvivalScoreButton", settings, -6, -2, "Leaderboard");
			// SubmitScore and SurvivalScoreMenu share the same button object.
			submit.Add<SubmitScore>(s => s.leaderboardId = "survival");
			submit.Add<SurvivalScoreMenu>();
			Button("LinkButton", settings, -2, -2, "Full version").Add<OpenURLOnClick>(o => o.url = "https://example.org/wings");
			GameObject popupRoot = Obj("PopupRoot", settings, 0, 0, -1);
			TextMesh lives = Obj("ReviveCount", settings, 2, -3, 0).Text("0");
			// The revive popup is given PopupRoot, at z −1, as its parent transform.
			Button("ReviveButton", settings, 2, -2, "Revive lives").Add<ShowBuyRevivePopup>(s => { s.reviveCountText = lives; s.popupRoot = popupRoot.transform; });
			// The rate darkness uses the same pattern as the map's darkness: a full 20×12 box
			// whose collider is switched off at once.
			Animator rateDark = Obj("RateDarkness", settings, 0, 0, -0.5f).Box(20, 12, 0.1f).Add<Animator>();
			rateDark.collider.enabled = false;
			GameObject rateText = Obj("RateText", settings, 0, 1, -1).Off();
			rateText.Text("Do you like the game?");
			GameObject rateComment = Obj("RateComment", settings, -1, 0, -1).Off();
			rateComment.Text("Rate");
			GameObject rateClose = Obj("RateClose", settings, 1, 0, -1).Box(1.6f, 0.8f, 0.2f).Off();
			rateClose.Text("Close");
			// ButtonCloseRatePopup and RateAppPopup get the same four objects, three of which
			// start inactive.
			rateClose.Add<ButtonCloseRatePopup>(b => { b.darkness = rateDark; b.ratetext = rateText; b.buttonClose = rateClose; b.buttonComment = rateComment; });
			Obj("RatePopup", settings).Add<RateAppPopup>(r => { r.darkness = rateDark; r.ratetext = rateText; r.buttonClose = rateClose; r.buttonComment = rateComment; });
			arrow("ArrowBack2", 2, 0, 9, -4);
			// help1 and help2 share one spot with help2 inactive. ChangeScreen is given both.
			GameObject help1 = Obj("Help1", settings, 6, 3, 0), help2 = Obj("Help2", settings, 6, 3, 0).Off();
			help1.Text("Tilt to steer");
			help2.Text("Tap right to shoot");
			Button("NextHelp", settings, 8, 2, "More").Add<ChangeScreen>(c => { c.Screen1 = help1; c.Screen2 = help2; });
			Obj("Tip", settings, 8, -2, 0).Box(1.6f, 0.8f, 0.2f).Text("Tip: tap to close").gameObject.Add<DeactiveOnClick>();
			Obj("Hint", map, 0, -4.5f, 0).Text("Pick a mission").gameObject.Add<DeactivateAfterTime>();
			Obj("Poster", map, -8, -4.5f, 0).Shape().Box(1, 1, 0.1f).Add<DisableRendererOnClick>();
			Obj("LiteBanner", map, 8, -4.5f, 0).Add<DisableIfFull>();
			GameObject vignette = Obj("Vignette", map).Off();
			map.Add<SetActiveOnStart>(s => s.darkness = vignette);
			GameObject highlight = Obj("DescHighlight", map).Off();
			map.Add<ShowIfActive>(s => { s.mainObject = descWindow; s.objectToshow = highlight; });
			// Font size follows the curve: a width of 1280, halfway between the keys, evaluates to
			// 20 because the default keyframe tangents are flat.
			Obj("Caption", settings, 0, -4.5f, 0).Add<UnityEngine.UI.Text>().gameObject.Add<FontSizeByWidth>(f => f.fontSizeByWidth = new AnimationCurve(new Keyframe(640, 12), new Keyframe(1920, 28)));
			Button("ModeInfo", settings, 2, 2, "Modes").Add<SetMode>();

			// Station 3: the first start's mode choice.
			GameObject startSettings = Obj("StartSettings", world2D, 300, 0, 10);
			// Both mode descriptions share one spot under StartSettings.
			GameObject arcadeDesc = Obj("ArcadeDescription", startSettings, 0, 2, 0), simDesc = Obj("SimulatorDescription", startSettings, 0, 2, 0);
			arcadeDesc.Text("Arcade: easy flying");
			simDesc.Text("Simulator: real flight");
			GameObject arcade = Button("StartArcadeButton", startSettings, -3, 0, "Arcade"), simulator = Button("StartSimulatorButton", startSettings, 3, 0, "Simulator");
			GameObject arcadeActive = Obj("Active", arcade, -1, 0, 0).Shape(), simActive = Obj("Active", simulator, -1, 0, 0).Shape();
			// Both start buttons get identical StartScreenSetMode settings pointing at each other
			// and at both descriptions.
			foreach (GameObject b in new[] { arcade, simulator })
				b.Add<StartScreenSetMode>(s => { s.arcadeDescription = arcadeDesc; s.simulatorDescription = simDesc; s.arcade = arcade; s.simulator = simulator; s.arcadeActive = arcadeActive; s.simulatorActive = simActive; });
			GameObject startLite = Obj("StartSettingsLite", world2D), settingsLite = Obj("SettingsLite", world2D);
			// The confirm button gets the start screen, the mode button group and two empty Lite
			// objects.
			Button("ConfirmButton", startSettings, 0, -3, "OK").Add<StartSettingsConfirmButton>(s => { s.startSettingScreen = startSettings; s.startSettingScreenLite = startLite; s.settingScreen = modes; s.settingScreenLite = settingsLite; });

			// Station 4: the shop.
			GameObject shop = Obj("Shop", world2D, 400, 0, 10);
			string[] items = { "SkinsHalberstadt", "SkinsAgo", "SkinsPfalz", "SkinsAlbatros", "SkinsFokker" };
			// item is copied per iteration for the lambda. Buttons run from x −8 to 8 in steps of
			// 4.
			for (int i = 0; i < items.Length; i++) { string item = items[i]; Button("Buy" + item, shop, -8 + 4 * i, 0, item).Add<BuyItem>(b => b.item = item); }
			arrow("ArrowBack4", 4, 0, -9, -4);

			// Station order here must match the arrow indices above. Both the target and the start
			// are station 0.
			positions.positions = new[] { stations[0].transform, stations[1].transform, stations[2].transform, stations[3].transform, stations[4].transform };
			positions.arrowScreens = arrowGroups;
			positions.head = view2D.transform;
			positions.targetPosition = stations[0].transform;
			positions.startPosition = stations[0].transform;
			positions.shopPlanesPopup = shopPopup;

			// 3D: the gaze menu at the menu spot and the calibration at its own spot.
			GameObject world3D = Obj("Hangar3D");
			world3D.Add<HideIn2D>();
			GameObject screen;
			// The 3D UI is a child of world3D, with its main screen 5 units ahead.
			GameObject ui = Menu(world3D.transform, out screen, 5);
			// With no command object and an empty command, this button acts through loadScene and
			// sceneNum, which is 5.
			UI_Button play = MenuButton(screen, "PlayButton3D", -2, 0, "Fly", null, "");
			play.loadScene = true;
			play.sceneNum = 5;
			// The calibrate target uses the Button component with a command and an object name
			// rather than a UI_Button.
			GameObject calibrate = GazeTarget(screen, "CalibrateButton", 0, 0, 1.5f, 0.6f).Shape();
			Obj("Label", calibrate).Text("Calibrate");
			calibrate.Add<Button>(b => { b.objectName = "Scripts"; b.command = "StartCallibration"; });
			// The settings screen starts inactive under the UI and is reached through the main
			// screen's transitionScreen.
			GameObject options = Obj("SettingsScreen", ui, 0, 0, 5).Off();
			options.Add<UI_Screen>();
			MenuButton(screen, "SettingsButton", 2, 0, "Settings", null, "").transitionScreen = options;
			UI_Button clouds = MenuButton(options, "CloudsButton", -2, 1, "Clouds", scripts, "SetClouds");
			clouds.paramTypeInt = true;
			clouds.checkbox = Obj("Check", clouds.gameObject, -1, 0, 0).Shape();
			clouds.checkboxOn = true;
			UI_Button tilt = MenuButton(options, "ControlsTilt", 0, 1, "Tilt", scripts, "SetControls"), byHead = MenuButton(options, "ControlsHead", 2, 1, "Head", scripts, "SetControls");
			// tilt and byHead form a radio pair. Each lists the other, and they pass 0 and 1 to
			// SetControls. byHead starts checked.
			tilt.paramTypeInt = byHead.paramTypeInt = true;
			tilt.paramInt = 0;
			byHead.paramInt = 1;
			tilt.checkbox = Obj("Check", tilt.gameObject, -1, 0, 0).Shape();
			byHead.checkbox = Obj("Check", byHead.gameObject, -1, 0, 0).Shape();
			byHead.checkboxOn = true;
			tilt.radioButtons = new[] { byHead.gameObject };
			byHead.radioButtons = new[] { tilt.gameObject };
			MenuSlider(options, "VolumeSlider", 0, -0.2f, "SetVolume").type = SliderType.SOUND;
			MenuSlider(options, "SensitivitySlider", 0, -1, "SetSensitivity").type = SliderType.SENSIVITY;
			// Back returns to the main screen and sets closeInterface.
			UI_Button back = MenuButton(options, "BackButton3D", 0, -2, "Back", null, "");
			back.transitionScreen = screen;
			back.closeInterface = true;
			Obj("HUD", world3D).Text().gameObject.Add<HUD>();

			// The calibration screen sits at x 1000, matching PosCalibration, and stays active.
			GameObject calibration = Obj("CalibrationScreen", ui, 1000, 0, 5);
			calibration.Add<UI_Screen>();
			TextMesh rigText = Obj("RigParams", calibration, 0, 2, 0).Text();
			// The calibration buttons all call the head: FOV ±5, offset ±0.05, lens distortion
			// +0.1.
			MenuButton(calibration, "FovUp", -3, 0.5f, "FOV +", head, "ChangeFov", 5);
			MenuButton(calibration, "FovDown", -3, -0.5f, "FOV -", head, "ChangeFov", -5);
			MenuButton(calibration, "OffsetUp", -1, 0.5f, "Offset +", head, "ChangeOffset", 0.05f);
			MenuButton(calibration, "OffsetDown", -1, -0.5f, "Offset -", head, "ChangeOffset", -0.05f);
			MenuButton(calibration, "DistortionUp", 1, 0.5f, "Lens +", head, "ChangeDistortion", 0.1f);
			MenuButton(calibration, "MonoButton", 1, -0.5f, "Mono/Stereo", head, "SwitchMono");
			// The IPD slider's command object is set after MenuSlider, which leaves it unset.
			MenuSlider(calibration, "IpdSlider", 0, -1.5f, "ChangeIPD").commandObject = head;
			MenuButton(calibration, "DoneButton", 3, 0, "Done", scripts, "StartMenu");
			// The eyes sit at ±0.82, one unit ahead of the head, each with a child named "default"
			// carrying a MeshRenderer.
			GameObject leftEye = Obj("LeftEye", head, -0.82f, 0, 1), rightEye = Obj("RightEye", head, 0.82f, 0, 1);
			Obj("default", leftEye).Add<MeshRenderer>();
			Obj("default", rightEye).Add<MeshRenderer>();
			// VrCameraRig gets the eye cameras, the eye transforms and the parameter text, with
			// distortionCorrection on.
			head.Add<VrCameraRig>(v => { v.pCameraL = camL; v.pCameraR = camR; v.LeftEye = leftEye.transform; v.RightEye = rightEye.transform; v.distortionCorrection = true; v.gui = rigText; });
		}
	}
}
