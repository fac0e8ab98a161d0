// The VR demo: walk the rooms (monsters, collectables, a music switch), fly the storm ship, and
// the scene props that move, spin, switch by distance or spawn effects.
using UnityEngine;
using static Example.Build;

namespace Example
{
	public static partial class Scenes
	{
		/// <summary>
		/// Each lambda builds a root object and returns it, and Asset passes it to Host.AddPrefab
		/// under its path. Demo loads these same paths with Prefab, so the strings must match
		/// exactly.
		/// </summary>
		static void DemoPrefabs()
		{
			// The monster gets a 1×1×1 trigger box. Its expl field is filled from the "Explosion"
			// resource when the builder runs.
			Asset("Demo/Monster", () => { GameObject m = Obj("Monster").Box(1, 1, 1, true); m.Add<Monster>(k => k.expl = Prefab("Explosion")); return m; });
			Asset("Demo/Collectable", () => Obj("Collectable").Shape());
			Asset("Demo/Addon", () =>
			{
				GameObject addon = Obj("Addon");
				// Four monster spots at x = −6, −2, 2, 6 (y 1, z 6) tagged SpawnMonster, then
				// three collectable spots at x = −4, 0, 4 (z 3) tagged SpawnCollectable, all local
				// to the addon root.
				for (int i = 0; i < 4; i++) Obj("MonsterSpot" + i, addon, -6 + 4 * i, 1, 6).Tag("SpawnMonster");
				for (int i = 0; i < 3; i++) Obj("CollectableSpot" + i, addon, -4 + 4 * i, 0, 3).Tag("SpawnCollectable");
				return addon;
			});
			// Add returns the component, so .gameObject hands the root back to Asset.
			Asset("Demo/Flash", () => Obj("Flash").Add<DetachFromParent>().gameObject);
		}

		static void Demo()
		{
			Obj("Modes").Add<ForceGameMode>(f => f.mode = GameMode.Arcade);
			Spawn("GlobalAudio");
			Obj("Back").Add<BackButton>(b => b.levelToLoad = 2);

			// The walker: its motor, the three ways to move it, and the tracked head.
			GameObject player = Obj("Player", (Transform)null, 0, 1, 0).Tag("Player").Box(1, 2, 1, true);
			// The player root starts at y 1 with a 1×2×1 trigger box and the Player tag.
			player.Add<CharacterMotor>();
			Camera mono, left, right;
			// The head is built under the player at height 0.8. Its transform is what the move
			// scripts, the ship and the turret are all given.
			GameObject head = Head(player, 0.8f, false, out mono, out left, out right);
			head.Add<ScreenFlash>();
			// The HUD text is a child of the head, 2 units ahead and 0.5 below, so it follows the
			// gaze.
			TextMesh hud = Obj("WalkHud", head, 0, -0.5f, 2).Text();
			// Three move components sit on the same player at once. MovePlayer and MovePlayer2D
			// share the head transform, and only MovePlayer gets the HUD.
			player.Add<MovePlayer>(m => { m.pHead = head.transform; m.hud = hud; });
			player.Add<MovePlayer2D>(m => m.pHead = head.transform);
			player.Add<MovePlayerAuto>();
			GameObject door = Obj("Door", (Transform)null, 0, 1, 12);
			GameObject screen;
			// The gaze menu is built at the scene root, with its screen 4 units along z.
			Menu(null, out screen, 4);
			// The button calls MoveTo on the player. Its object parameter is the Door object at z
			// 12, and both are set after the UI_Button is added.
			UI_Button go = MenuButton(screen, "GoToDoor", 0, 0.5f, "Go to the door", player, "MoveTo");
			go.paramTypeObject = true;
			go.paramObject = door;

			// The rooms: an addon each, with monsters and collectables on its spots.
			for (int i = 0; i < 2; i++)
				Obj("Room" + i, (Transform)null, 0, 0, 20 + 30 * i).Add<Room>(r => { r.Addons = new[] { Prefab("Demo/Addon") }; r.Monsters = new[] { Prefab("Demo/Monster") }; r.Collectables = new[] { Prefab("Demo/Collectable") }; });

			// The music corner: the record player, which the trigger by the door turns on and off.
			GameObject music = Obj("MusicManager", (Transform)null, 5, 0, 10);
			// playOnAwake is off on the record player's source.
			music.Add<AudioSource>(a => a.playOnAwake = false);
			// Two named clips with no audio data are handed to MusicManager.
			music.Add<MusicManager>(m => m.clip = new[] { new AudioClip { name = "track1" }, new AudioClip { name = "track2" } });
			music.Shape().Add<Plyta>();
			// The trigger at z 8 (3×3×1) sits between the player's start and the door. It names
			// MusicOnOff as the function on the music object.
			Obj("MusicTrigger", (Transform)null, 0, 1, 8).Box(3, 3, 1, true).Add<StartTrigger>(s => { s.funobject = music; s.fun = "MusicOnOff"; });
			// TouchDebug is built inactive. Only the LightSwitch lists it in its on array.
			GameObject touches = Obj("TouchDebug").Off();
			touches.Add<TouchIdTest>();
			GameObject lamp = Obj("Lamp", (Transform)null, 0, 4, 15).Shape();
			lamp.Add<LampaRuchoma>();
			// The switch sits at z 1000, far from the start. Its on array holds the debug object
			// and its off array holds the lamp.
			Obj("LightSwitch", (Transform)null, 0, 1, 1000).Shape().Box(4, 4, 4, true).Add<SwitchOnOff>(s => { s.on = new[] { touches }; s.off = new[] { lamp }; });

			// The storm ship, flown toward where the head looks.
			GameObject ship = Obj("Ship", (Transform)null, 0, 50, 0);
			ship.Add<AudioSource>();
			GameObject pivot = Obj("shipPivot", ship);
			GameObject direction = Obj("Direction", ship);
			GameObject meter = Obj("SpeedMeter", pivot, 0, 0.5f, 1).Shape();
			// The ship starts 50 units up. Its plane transform is the pivot, and the speed meter
			// hangs off that pivot, 0.5 up and 1 ahead. constSpeed is 10.
			ship.Add<FlyPlayer>(f => { f.pHead = head.transform; f.pPlane = pivot.transform; f.pDirectionHorizontal = direction.transform; f.pSpeedMeter = meter.transform; f.constSpeed = 10; });
			Obj("Storm").Add<FollowPlayer_storm>();
			Obj("StormCloud").Add<FollowPlayer>();
			// The cloud layer is given the ship's transform as its relativeTransform.
			Obj("CloudLayer", (Transform)null, 0, 0, 0).Add<ClampAbsoluteHeight>(c => c.relativeTransform = ship.transform);

			// The turret that follows the head, and the block moved by its on-screen stick.
			GameObject turret = Obj("Turret", (Transform)null, 3, 0, 5);
			// The body is turned 180° about y. The barrel's local (0, 1, 1) therefore lands at (0,
			// 1, −1) from the turret, which is world (3, 1, 4).
			GameObject body = Obj("Body", turret).Turn(0, 180, 0);
			GameObject barrel = Obj("Barrel", body, 0, 1, 1);
			turret.Add<CannonPlayerControl>(c => { c.head = head.transform; c.body = body.transform; c.barrel = barrel.transform; });
			// The same Joystick component is referenced by the block's TransformObjectWithJoy.
			Joystick stick = Obj("Joystick").Add<Joystick>();
			Obj("Block", (Transform)null, -3, 0, 5).Shape().Add<TransformObjectWithJoy>(t => t.joystick = stick);

			// Props that switch by distance from the player.
			GameObject near = Obj("TreeNear", (Transform)null, 0, 0, 300), far = Obj("TreeFar", (Transform)null, 0, 0, 300);
			// Both levels and the Tree share the spot z 300, and the LOD receives them in the
			// order near, far.
			Obj("Tree", (Transform)null, 0, 0, 300).Add<LOD>(l => l.levelObjects = new[] { near, far });
			GameObject groundNear = Obj("GroundNear", (Transform)null, 0, 0, 3000), groundFar = Obj("GroundFar", (Transform)null, 0, 0, 3000);
			// The ground tile and its two levels share z 3000.
			Obj("GroundTile", (Transform)null, 0, 0, 3000).Add<LODGround>(l => l.LOD = new[] { groundNear, groundFar });

			// Props that move, spin, face the camera or change their look.
			Obj("Spinner").Add<RotateRandomly>(r => r.axis = Vector3.up);
			Obj("Sign", (Transform)null, 0, 2, 12).Add<RotateToCameraVerticalAxis>();
			// The weathervane's target is the ship's pivot, not the ship root.
			Obj("Weathervane", (Transform)null, 2, 3, 12).Add<RoteteHorizontalWithTarget>(r => r.target = pivot.transform);
			Obj("Falling", (Transform)null, 0, 100, 50).Add<JustMoving>();
			Obj("FlyCamera", (Transform)null, 0, 20, -20).Add<CameraFlyScript>();
			Obj("FreeCamera", (Transform)null, 0, 30, -30).Add<SimpleCameraMove>();
			// delay is 300 and scene is "start"; both are set after the component is added.
			Obj("DemoEnd").Add<LoadSceneAftertime>(l => { l.delay = 300; l.scene = "start"; });
			GameObject ball = Obj("Ball");
			// box gets the Ball object in its kula field.
			Obj("BallBox").Add<box>(b => b.kula = ball);
			// Two separate objects are both named Canion. One holds CanionManager with a Straight
			// and a Bend object made at the root inside the arrays, and the other holds
			// CanionSegment.
			Obj("Canion").Add<CanionManager>(c => { c.prosto = new[] { Obj("Straight") }; c.zakret = new[] { Obj("Bend") }; });
			Obj("Canion").Add<CanionSegment>();
			Obj("Night").Add<DayOrNight>();
			Obj("Window", (Transform)null, 1, 2, 12).Shape().Add<ChangeMaterialIfNight>(c => c.mat = Mat("NightWindow"));
			MeshRenderer wall = Obj("Wall", (Transform)null, -1, 2, 12).Add<MeshRenderer>();
			// WallPaint holds two materials and one mesh, the Wall's MeshRenderer, which is added
			// directly rather than through Shape.
			Obj("WallPaint").Add<ChangeMaterial>(c => { c.material = new[] { Mat("Brick"), Mat("Plaster") }; c.mesh = new[] { wall }; });
			Obj("Water", (Transform)null, 0, -1, 30).Shape().Add<UVChanger>();
			Obj("Flag", (Transform)null, 0, 5, 12).Shape().Add<MaterialOffset>();
			// ResetPosition's objects list holds only the ship's transform.
			Obj("WorldWrap").Add<ResetPosition>(r => r.objects = new[] { ship.transform });
			// Dirt is a child of the player, so it moves with them. Its prefab is the same
			// collectable used by the rooms.
			Obj("Dirt", player).Add<DirtManager>(d => d.prefab = Prefab("Demo/Collectable"));

			// Effects spawned over time.
			Obj("BattleFX").Add<Battle_FX_Manager>(b => { b.ground = 3; b.prefabGroundStatic = new[] { Prefab("Demo/Collectable") }; b.prefabGroundDynamic = new[] { Prefab("Explosion") }; b.prefabAirDynamic = new[] { Prefab("Explosion") }; });
			// Two strike places sit at x = ±50, z 50, and both are handed to SpawnLighting.
			Transform[] places = { Obj("StrikeA", (Transform)null, 50, 0, 50).transform, Obj("StrikeB", (Transform)null, -50, 0, 50).transform };
			Obj("Lightning").Add<SpawnLighting>(s => { s.prefabs = new[] { Prefab("Demo/Flash") }; s.places = places; });
			Obj("RandomProp").Add<SpawnRandomPrefab>(s => s.prefabs = new[] { Prefab("Demo/Collectable") });
			// The chimney's particle field is the Explosion resource.
			Obj("Chimney", (Transform)null, 4, 3, 12).Add<ParticleController>(p => p.particle = Prefab("Explosion"));
		}
	}
}
