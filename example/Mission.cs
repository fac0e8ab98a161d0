// The mission scene and what it loads: the player's planes, the HUD, the end screens and the
// planes, balloons and zeppelin under Enemies/.
using UnityEngine;
using static Example.Build;

namespace Example
{
	public static partial class Scenes
	{
		// Where the HUD lives: far below the world, looking along +z.
		public static readonly Vector3 GuiOrigin = new Vector3(0, -1000, 0);

		/// <summary>
		/// Builds the mission scene's fixed objects, each a top-level object apart from the Debug
		/// components, which share one object.
		/// </summary>
		static void MissionTemplate()
		{
			GameObject env = Obj("Environment");
			// Three render-setting sets, from light daytime fog to dark dense fog; the missions in
			// Missions.cs pass environment values 0, 1 and 2, the same count as these sets.
			env.Add<RenderSettingsChanger>(r => r.sets = new[] {
				new RenderSettingSet { fogColor = new Color(0.7f, 0.8f, 0.9f), fogDensity = 0.001f, ambientLight = Color.white },
				new RenderSettingSet { fogColor = new Color(0.9f, 0.6f, 0.4f), fogDensity = 0.002f, ambientLight = new Color(0.8f, 0.6f, 0.5f) },
				new RenderSettingSet { fogColor = new Color(0.1f, 0.1f, 0.2f), fogDensity = 0.003f, ambientLight = new Color(0.2f, 0.2f, 0.3f) } });
			// Sits at (0, 150, -300), the same position TwoSeater in Missions.cs gives its own
			// Player.
			Obj("PlayerStart", (Transform)null, 0, 150, -300);
			Obj("Ground", (Transform)null, 0, -1, 0).Tag("Ground").Box(20000, 2, 20000);
			Obj("MissionLoader").Add<LoadMissionSettings>();
			Obj("PlayerLoader").Add<LoadPlayer>();
			Obj("Ads").Add<AdMobController>();
			GameObject music = Obj("Music").Tag("Music");
			// With playOnAwake off the source stays silent on load; it is handed to PlayMusic on
			// the next line as its only entry.
			AudioSource track = music.Add<AudioSource>(a => { a.loop = true; a.playOnAwake = false; });
			music.Add<PlayMusic>(p => p.audioSources = new[] { track });
			GameObject debug = Obj("Debug");
			debug.Add<FastForward>();
			debug.Add<pauza>();
			debug.Add<FPS>();
			debug.Add<DebugCompletMission>();
			debug.Add<DebugStars>();
			debug.Add<MissionCompleteTimeTest>();
			// The rotation axis is world up, so the windmill turns about the vertical.
			Obj("Windmill", (Transform)null, 200, 0, 200).Shape().Add<RotateRandomlyWhenSpecialMission>(r => r.axis = Vector3.up);
			Obj("Tower", (Transform)null, -200, 40, 200).Box(10, 80, 10).Add<SwallowHits>();
		}

		/// <summary>
		/// Registers every asset the mission scene looks up by path; the enemy entries sit under
		/// the Enemies/ prefix, which the squadrons in Missions.cs name without it.
		/// </summary>
		static void MissionPrefabs()
		{
			// Every Cannon built in this document takes this asset as its missile.
			Asset("Missile", () => Obj("Missile").Add<Missile>().gameObject);
			Asset("PlaneParts", () =>
			{
				GameObject go = Obj("PlaneParts");
				// The wing at x = 3 and the tail at z = -3 share the Parts tag, and each gets its
				// own Part with the Explosion prefab.
				GameObject wing = Obj("Wing", go, 3, 0, 0).Tag("Parts");
				GameObject tail = Obj("Tail", go, 0, 0, -3).Tag("Parts");
				wing.Add<Part>(p => p.expl = Prefab("Explosion"));
				tail.Add<Part>(p => p.expl = Prefab("Explosion"));
				// PartsManager holds the two pieces in wing, tail order; Player and AiPlane set
				// this asset as partsPrefab.
				go.Add<PartsManager>(p => p.part = new[] { wing, tail });
				return go;
			});
			for (int i = 1; i <= 5; i++)
			{
				// A for loop's i is one variable shared by all iterations and ends at 6, so a
				// lambda run later would build Player6; copying it into n gives Player1 to Player5
				// each their own number.
				int n = i;
				Asset("Player" + n, () => Player(n));
			}
			Asset("PlaneGUI", PlaneGui);
			Asset("MissionCompleteScreen", CompleteScreen);
			Asset("MissionFailedScreen", FailedScreen);
			Asset("MissionSurvivalEndScreen", SurvivalScreen);
			// Type numbers are Fokker 2, Albatros 3, Ally 0 and Bomber 5, and only the Bomber
			// passes true for bomber.
			Asset("Enemies/Fokker", () => AiPlane("Fokker", 2, false));
			Asset("Enemies/Albatros", () => AiPlane("Albatros", 3, false));
			Asset("Enemies/Ally", () => AiPlane("Ally", 0, false));
			Asset("Enemies/Bomber", () => AiPlane("Bomber", 5, true));
			// Balloon HP is 100 for the plain and message balloons and 500 for baloonEs, the
			// single target of mission 1.
			Asset("Enemies/Baloon", () => Balloon("Baloon", 100, false));
			Asset("Enemies/baloonEs", () => Balloon("baloonEs", 500, false));
			Asset("Enemies/BaloonWithMessage", () => Balloon("BaloonWithMessage", 100, true));
			Asset("Enemies/BaloonCannon", BalloonCannon);
			Asset("Enemies/Zeppelin", Zeppelin);
			Asset("Clouds", () => Obj("Clouds").Shape());
		}

		// The player's plane: flight, gun, controls, HUD loader, flash, sounds, and the head with
		// the mono camera (2D) and the eye pair (3D).
		static GameObject Player(int n)
		{
			// Its box, 8 by 2 by 6, is the same one AiPlane gives enemy planes.
			GameObject root = Obj("Player" + n).Tag("Player").Box(8, 2, 6, true);
			// The player outpaces and outlasts an enemy fighter: speed 150 and 100 HP against 130
			// and 60.
			Airplane airplane = root.Add<Airplane>(a => { a.playerCraft = true; a.maxSpeed = 150; a.HP = 100; a.expl = Prefab("Explosion"); a.partsPrefab = Prefab("PlaneParts"); });
			Transform barrel = Obj("barrel", root, 0, 0, 5).transform;
			// fire1 and barrel share the point (0, 0, 5); the cannon takes both.
			Transform fire = Obj("fire1", root, 0, 0, 5).transform;
			// Party 1 is the side the protected squadrons in Missions.cs also pass; shootDelay 0.1
			// is eight times faster than AiPlane's 0.8.
			Cannon cannon = root.Add<Cannon>(c => { c.missile = Prefab("Missile"); c.barrel = barrel; c.pFire1 = fire; c.airplane = airplane; c.isControlledByPlayer = true; c.shootDelay = 0.1f; c.party = 1; });
			Obj("propeller", root, 0, 0, 3).Add<Smiglo>();
			GameObject pilot = Obj("pilot", root, 0, 0.5f, 0);
			pilot.Add<Animation>();
			AnimatePilot animatePilot = pilot.Add<AnimatePilot>();
			// A smaller box, 6 by 1.5 by 4, inside the root's own box, carrying PlayerCollider
			// tied to the same Airplane.
			Obj("PlayerCollider", root).Box(6, 1.5f, 4, true).Add<PlayerCollider>(p => p.airplane = airplane);
			// BulletIcon and SpeedMeter mirror each other at x = ±0.3, 0.8 up and 1 ahead.
			Obj("BulletIcon", root, 0.3f, 0.8f, 1).Shape().Add<BulletIcon>(b => { b.plane = cannon; b.color1 = Color.red; b.color2 = Color.green; });
			Obj("SpeedMeter", root, -0.3f, 0.8f, 1).Add<SpeedMeter>(s => s.airplane = airplane);

			Camera monoCam, camL, camR;
			// Head fills the three cameras through out parameters: the mono one drives the 2D
			// view, and the left and right ones go to VrCameraRig.
			GameObject head = Head(root, 1, false, out monoCam, out camL, out camR);
			monoCam.gameObject.Add<Animator>();
			monoCam.gameObject.Add<FlightCamera2D>(f => f.plane = root.transform);
			head.Add<VrCameraRig>(v => { v.pCameraL = camL; v.pCameraR = camR; });

			// UserPlaneControl needs the head from Head, so it is added after the head exists.
			UserPlaneControl control = root.Add<UserPlaneControl>(u => { u.pHead = head.transform; u.pPlane = root.transform; u.pPilot = animatePilot; });
			root.Add<RadarArrows>(r => r.cam = monoCam);
			// LoadPlaneGUI takes the mono camera, not either eye camera.
			root.Add<LoadPlaneGUI>(l => { l.airplane = airplane; l.cannon = cannon; l.control = control; l._camera = monoCam; });
			root.Add<ScreenFlash>();
			root.Add<EngineAudio>(e => { e.airplane = airplane; e.engineAudio = Sound(root, "EngineSound", true); e.downAudio = Sound(root, "DownSound"); e.offAudio = Sound(root, "OffSound"); });
			root.Add<CannonAudio>(c => { c.cannon = cannon; c.shootingAudio = Sound(root, "ShootSound", true); c.realoadingAudio = Sound(root, "ReloadSound", true); c.emptyAmmoAudio = Sound(root, "EmptySound"); });
			return root;
		}

		/// <summary>
		/// Every HUD icon sits at z = 3 from its parent; per GuiOrigin the HUD looks along +z, so
		/// this is in front of it.
		/// </summary>
		static GameObject HudIcon(string name, GameObject parent, float x, float y)
		{
			return Obj(name, parent, x, y, 3).Shape();
		}

		// The widgets both HUDs (the plane's and the co-op one) have, under Hidable, with the HUD's camera,
		// and the pause menu with its button.
		class Hud
		{
			/// <summary>
			/// Each field is handed on whole to GUI2D or GUI2DCoop, so both HUDs wire the same set
			/// of widgets.
			/// </summary>
			public GameObject hidable;
			public ReloadIcon reload;
			public ReloadDisc reloadDisc;
			public AttackIcon attack;
			public AmmoLabel ammo;
			public ColorByAmmo colorByAmmo;
			public ColorByAmmoText colorByAmmoText;
			public AirplaneHP hp;
			public MyJoystick joystick;

			public Hud(GameObject root)
			{
				// The camera is made first because ReloadIcon, AttackIcon, MyJoystick and
				// AnchorElement below all take it.
				Camera c = root.Cam(1, true, 5);
				hidable = Obj("Hidable", root);
				reload = HudIcon("ReloadIcon", hidable, -6, -3).Add<ReloadIcon>(r => r.guiCamera = c);
				// The disc bar is a separate icon; ReloadDisc on the next line drives it through
				// its progress field.
				UI_CircularProgressJS disc = HudIcon("ReloadDiscBar", hidable, -6, -2).Add<UI_CircularProgressJS>();
				reloadDisc = Obj("ReloadDisc", hidable).Add<ReloadDisc>(r => r.progress = disc);
				attack = HudIcon("AttackIcon", hidable, 6, -3).Add<AttackIcon>(a => a.guiCamera = c);
				// The ammo row runs along y = 4: the "Ammo" text at x 5, the bar at 6 and the
				// count at 7.
				ammo = Obj("AmmoLabel", hidable, 7, 4, 3).Text("0").gameObject.Add<AmmoLabel>();
				colorByAmmo = HudIcon("AmmoBar", hidable, 6, 4).Add<ColorByAmmo>(k => { k.color1 = Color.red; k.color2 = Color.green; });
				GameObject ammoText = Obj("AmmoText", hidable, 5, 4, 3);
				ammoText.Text("Ammo");
				colorByAmmoText = ammoText.Add<ColorByAmmoText>(k => { k.color1 = Color.red; k.color2 = Color.white; });
				hp = HudIcon("AirplaneHP", hidable, -7, 4).Add<AirplaneHP>(a => a.color1 = Color.red);
				Obj("TimeLabel", hidable, 0, 4.5f, 3).Text("0:00").gameObject.Add<GUITimeLabel>();
				Transform joyBase = HudIcon("JoystickBase", hidable, -5, -2).transform;
				// Base and pointer start on the same point, (-5, -2).
				Transform joyPointer = HudIcon("JoystickPointer", hidable, -5, -2).transform;
				joystick = Obj("Joystick", hidable).Add<MyJoystick>(j => { j.guiCamera = c; j.baseGO = joyBase; j.pointerGO = joyPointer; });

				// The pause menu hangs from root, not from Hidable, so it sits outside the group
				// held in hidable, and it starts switched off.
				GameObject menu = Obj("PauseMenu", root, 0, 0, 3).Off();
				Obj("PauseText", menu, 0, 2, 0).Text("Pause");
				// The Continue button gets the menu as MenuToHide, and NoteMenu below gets it as
				// Menu.
				Obj("ContinueButton", menu, 0, 0.5f, 0).Box(3, 1, 1).Text("Continue").gameObject.Add<ContinueButton>(k => k.MenuToHide = menu);
				Obj("MenuButton", menu, 0, -2.5f, 0).Box(3, 1, 1).Text("Menu").gameObject.Add<BackToMenuButton2D>();
				GameObject note = HudIcon("NoteMenu", hidable, 7.5f, 2).Box(1, 1, 1);
				note.Add<NoteMenu>(m => m.Menu = menu);
				// The anchor holds the note button to the right edge of the HUD camera's view with
				// a 0.6 margin.
				note.Add<AnchorElement>(a => { a.direction = AnchorElement.AnchorDirection.Right; a.margin = 0.6f; a._camera = c; });
			}
		}

		// The HUD: its orthographic camera and every widget GUI2D wires.
		static GameObject PlaneGui()
		{
			// Placed at GuiOrigin, far below the world.
			GameObject root = Obj("PlaneGUI", (Transform)null, GuiOrigin.x, GuiOrigin.y, GuiOrigin.z);
			Hud w = new Hud(root);
			GameObject hidable = w.hidable;
			// Throttle, planes-destroyed label and scope are the widgets only the plane HUD has;
			// the co-op HUD adds its own throttle only in scout mode.
			Throttle throttle = HudIcon("Throttle", hidable, -8, 0).Add<Throttle>();
			Obj("PlanesDestroyedLabel", hidable, 0, 4, 3).Text("0").gameObject.Add<PlanesDestroyedLabel>();
			ScopeCamera scope = HudIcon("Scope", hidable, 7.5f, 0).Box(1, 1, 1).Add<ScopeCamera>();


			// GUI2D takes the shared widgets from Hud together with the three made here.
			root.Add<GUI2D>(g =>
			{
				g.hidable = hidable; g.reloadIcon = w.reload; g.reloadDisc = w.reloadDisc; g.attackIcon = w.attack; g.throttle = throttle;
				g.ammoLabel = w.ammo; g.colorByAmmo = w.colorByAmmo; g.colorByAmmoText = w.colorByAmmoText; g.airplaneHP = w.hp; g.joystick = w.joystick; g.scope = scope;
			});
			return root;
		}

		static GameObject Button2D<T>(string name, GameObject parent, float x, float y, string label) where T : MonoBehaviour
		{
			// A 3 by 1 by 1 box with the label text and the component T, at depth 0 in its parent.
			GameObject b = Obj(name, parent, x, y, 0).Box(3, 1, 1);
			b.Text(label);
			b.Add<T>();
			return b;
		}

		static GameObject EndScreen(string name)
		{
			// End screens are unparented at (0, 0, 3) and carry TurnOffSoundWhenEnabled.
			GameObject screen = Obj(name, (Transform)null, 0, 0, 3);
			screen.Add<TurnOffSoundWhenEnabled>();
			return screen;
		}

		// The level label, bar and level-up of an end screen.
		static void LevelBar(GameObject root, float y)
		{
			TextMesh level = Obj("LevelLabel", root, -3, y, 0).Text("Level");
			GameObject bar = Obj("LevelBar", root, 0, y, 0).Shape();
			GameObject particles = Obj("LevelUp", root, 0, y, 0).Off();
			// LevelProgressBar takes the label, the bar's transform and the level-up object, which
			// starts switched off.
			Obj("LevelProgress", root).Add<LevelProgressBar>(l => { l.levelLabel = level; l.levelBar = bar.transform; l.particles = particles; });
		}

		static GameObject CompleteScreen()
		{
			GameObject root = EndScreen("MissionCompleteScreen");
			Obj("Title", root, 0, 3.5f, 0).Text("Mission complete");
			Material on = Mat("StarOn"), off = Mat("StarOff");
			// Three stars at x = -1, 0 and 1, all at y 2.5.
			GameObject[] stars = { Obj("Star0", root, -1, 2.5f, 0).Shape(), Obj("Star1", root, 0, 2.5f, 0).Shape(), Obj("Star2", root, 1, 2.5f, 0).Shape() };
			// StarBarAnimated swaps the stars between the on and off materials with a delay of
			// 0.3.
			Obj("StarBar", root).Add<StarBarAnimated>(s => { s.stars = stars; s.materialActive = on; s.materialInactive = off; s.delay = 0.3f; });
			LevelBar(root, 1.5f);
			Obj("MissionCompleteTimeLabel", root, 0, 0.5f, 0).Text("").gameObject.Add<MissionCompleteTimeLabel>();
			Button2D<NextMissionButton2D>("NextMissionButton", root, 0, -2, "Next");
			Button2D<BackToMenuButton2D>("BackToMenuButton", root, 3.5f, -2, "Menu");
			return root;
		}

		static GameObject FailedScreen()
		{
			GameObject root = EndScreen("MissionFailedScreen");
			Obj("Title", root, 0, 3.5f, 0).Text("Mission failed");
			// The array order is the only link between an index and its reason: labels[i] shows
			// reasons[i], so reordering reasons changes which text each index brings up.
			string[] reasons = { "You were shot down", "Time is up", "The bomber is lost", "The bombers are lost", "The balloon is lost", "The zeppelin is lost" };
			GameObject[] labels = new GameObject[reasons.Length];
			// All six labels share one position and start off.
			for (int i = 0; i < labels.Length; i++) { labels[i] = Obj("DefeatLabel" + i, root, 0, 2.5f, 0).Off(); labels[i].Text(reasons[i]); }
			Obj("DefeatLabel", root).Add<DefeatLabel>(d => d.labels = labels);
			GameObject popupRoot = Obj("PopupRoot", root, 0, 0, -0.5f);
			TextMesh count = Obj("ReviveCount", root, 0, 0.5f, 0).Text("0");
			// RespawnPlayerButton takes the revive count text, the popup root at z = -0.5 and this
			// screen as defeatScreen.
			Obj("RespawnButton", root, 0, 1, 0).Box(3, 1, 1).Text("Revive").gameObject.Add<RespawnPlayerButton>(r => { r.reviveCountText = count; r.popupRoot = popupRoot.transform; r.defeatScreen = root; });
			Button2D<RetryMissionButton2D>("RetryMissionButton", root, -3.5f, -2, "Retry");
			Button2D<BackToMenuButton2D>("BackToMenuButton", root, 3.5f, -2, "Menu");
			return root;
		}

		static GameObject SurvivalScreen()
		{
			GameObject root = EndScreen("MissionSurvivalEndScreen");
			// Victory and defeat labels share the spot at y 3.5.
			Obj("SurvivalVictoryLabel", root, 0, 3.5f, 0).Text("Well fought").gameObject.Add<SurvivalVictoryLabel>();
			Obj("SurvivalDefeatLabel", root, 0, 3.5f, 0).Text("Shot down").gameObject.Add<SurvivalDefeatLabel>();
			Obj("PlanesKilledLabel", root, 0, 2, 0).Text("0").gameObject.Add<PlanesKilledLabel>();
			LevelBar(root, 1.2f);
			GameObject submit = Obj("SubmitScoreButton", root, 0, 0.5f, 0).Box(3, 1, 1);
			submit.Text("Submit score");
			// The score button carries SubmitScore with the leaderboard id "survival" and
			// SurvivalScore on the same object.
			submit.Add<SubmitScore>(s => s.leaderboardId = "survival");
			submit.Add<SurvivalScore>();
			Obj("Interstitial", root).Add<ShowIntersitial>();
			Button2D<RetryMissionButton2D>("RetryMissionButton", root, -3.5f, -2, "Retry");
			Button2D<BackToMenuButton2D>("BackToMenuButton", root, 3.5f, -2, "Menu");
			return root;
		}

		// A plane flown by an AIPilot: its cannon fires inside its cone at the pilot's target.
		static GameObject AiPlane(string name, int type, bool bomber)
		{
			GameObject root = Obj(name).Box(8, 2, 6, true);
			// A bomber gets speed 90 and 300 HP and a fighter 130 and 60; both give 100 points.
			Airplane airplane = root.Add<Airplane>(a => { a.maxSpeed = bomber ? 90 : 130; a.HP = bomber ? 300 : 60; a.type = type; a.points = 100; a.expl = Prefab("Explosion"); a.partsPrefab = Prefab("PlaneParts"); });
			Transform barrel = Obj("barrel", root, 0, 0, 5).transform;
			// Read as a cosine, a fireAngleDot of 0.99 is a cone of about 8.1 degrees, within a
			// shot distance of 150.
			Cannon cannon = root.Add<Cannon>(c => { c.missile = Prefab("Missile"); c.barrel = barrel; c.airplane = airplane; c.shootDelay = 0.8f; c.shootDist = 150; c.fireAngleDot = 0.99f; });
			root.Add<AIPilot>(p => { p.cannon = cannon; p.bomber = bomber; });
			root.Add<AudioSource>(a => a.loop = true);
			root.Add<EngineSound>();
			Obj("propeller", root, 0, 0, 3).Add<Smiglo>();
			return root;
		}

		static GameObject Balloon(string name, float hp, bool message)
		{
			GameObject root = Obj(name).Box(4, 6, 4, true);
			Animation anim = Obj("model", root).Add<Animation>();
			Transform[] bones = { Obj("bone0", root, 0, -4, 0).transform, Obj("bone1", root, 0, -5, 0).transform, Obj("bone2", root, 0, -6, 0).transform };
			// Both variants take the same HP, animation, bones and type 8; only the message
			// variant adds its text.
			if (message)
				root.Add<BaloonWithMessage>(b => { b.HP = hp; b.anim = anim; b.bone = bones; b.type = 8; b.message = "Intelligence report recovered"; });
			else
				root.Add<Baloon>(b => { b.HP = hp; b.anim = anim; b.bone = bones; b.type = 8; });
			return root;
		}

		static GameObject BalloonCannon()
		{
			GameObject root = Obj("BaloonCannon").Box(4, 4, 4, true);
			root.Add<BaloonCannon>(b => b.explosion = Prefab("Explosion"));
			GameObject[] guns = new GameObject[2];
			for (int i = 0; i < guns.Length; i++)
			{
				// i * 2 - 1 puts the guns at x = -1 and x = 1, both 2 up and tilted -60 degrees
				// about x.
				guns[i] = Obj("Gun" + i, root, i * 2 - 1, 2, 0).Turn(-60, 0, 0);
				Transform barrel = Obj("barrel", guns[i], 0, 0, 1).transform;
				// The wider 0.9 cone, about 25.8 degrees as a cosine, and a range of 200.
				guns[i].Add<Cannon>(c => { c.missile = Prefab("Missile"); c.barrel = barrel; c.shootDist = 200; c.fireAngleDot = 0.9f; c.shootDelay = 1; });
				guns[i].Add<FakeReceiver_SetParty>();
			}
			// cannonManager takes the gun objects themselves, not their Cannon components.
			root.Add<cannonManager>(c => c.cannon = guns);
			return root;
		}

		// The zeppelin: four parts, each hit through the HitCollider at its centre.
		static GameObject Zeppelin()
		{
			// The hull's box only measures distance; shots go to the parts (layer 2 is not raycast).
			GameObject root = Obj("Zeppelin").Layer(2);
			// The trigger box is 20 by 20 by 120, long along z like the parts' layout.
			BoxCollider hull = root.Add<BoxCollider>(b => { b.size = new Vector3(20, 20, 120); b.isTrigger = true; });
			ZeppelinPart[] parts = new ZeppelinPart[4];
			for (int i = 0; i < parts.Length; i++)
			{
				// i % 2 picks the side and i < 2 the end: Part0 at (-8, -30), Part1 at (8, -30),
				// Part2 at (-8, 30) and Part3 at (8, 30).
				GameObject part = Obj("Part" + i, root, i % 2 == 0 ? -8 : 8, 0, i < 2 ? -30 : 30).Box(6, 6, 20, true);
				// Each part has 300 HP and its own explosion.
				parts[i] = part.Add<ZeppelinPart>(p => { p.HP = 300; p.explosion = Prefab("Explosion"); });
			}
			// The Zeppelin gets the four parts, the hull trigger and speed 5.
			root.Add<Zeppelin>(z => { z.partsToDestroy = parts; z.collid = hull; z.explosion = Prefab("Explosion"); z.speed = 5; });
			return root;
		}
	}
}
