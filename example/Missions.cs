// MissionSettings/Mission1..Mission20: each sets up its mission on the object named Scripts.
// Between them they use every MissionType and SpecialMissionType; Config/Levels.xml describes
// the same objectives.
using System;
using UnityEngine;
using static Example.Build;

namespace Example
{
	public static partial class Scenes
	{
		/// <summary>
		/// Defaults describe an enemy squadron: party 2, to be destroyed, not protected, angle 180,
		/// spread 40 along x.
		/// </summary>
		static SquadronClass Squad(string prefab, int num, float x, float y, float z, int party = 2, bool destroy = true, bool protect = false, float angle = 180)
		{
			return new SquadronClass { prefabName = prefab, num = num, pos = new Vector3(x, y, z), spread = new Vector3(40, 0, 0), party = party, destroy = destroy, protect = protect, angle = angle };
		}

		// Planes one behind the other on the player's line of flight.
		static SquadronClass Column(string prefab, int num, float z, int party = 2)
		{
			// Fixed on the line x = 0 at height 150; only the spread changes, to 80 along z.
			SquadronClass s = Squad(prefab, num, 0, 150, z, party);
			s.spread = new Vector3(0, 0, 80);
			return s;
		}

		static PlanesManager Manager(GameObject root, MissionType type, SpecialMissionType special, float[] starTimes, int environment, params SquadronClass[] squads)
		{
			// PlanesManager always lives on a child named Scripts; Bombard finds it again by that
			// name, and the mission components added through m.gameObject land on it.
			GameObject scripts = Obj("Scripts", root);
			// The manager is returned so that callers can set protectType or time after it is
			// built.
			return scripts.Add<PlanesManager>(p =>
			{
				p.missionType = type; p.specialMissionType = special; p.starTimes = starTimes;
				p.environment = environment; p.squadron = squads;
			});
		}

		static void Mission(int n, Action<GameObject> build)
		{
			// Each mission is an asset at MissionSettings/MissionN whose root is named MissionN; n
			// is a parameter here, so each lambda keeps its own number.
			Asset("MissionSettings/Mission" + n, () => { GameObject root = Obj("Mission" + n); build(root); return root; });
		}

		static void MissionSettingsPrefabs()
		{
			// Cloud layer at height 300, given to mission 10's CloudManager.
			Asset("CloudLayer", () => Obj("CloudLayer", (Transform)null, 0, 300, 0).Shape());
			// The tutorial: one balloon to shoot.
			Mission(1, root =>
			{
				// One baloonEs, the 500 HP balloon, at (0, 150, 200).
				Manager(root, MissionType.Destroy, SpecialMissionType.None, new float[] { 120, 180, 240 }, 0, Squad("baloonEs", 1, 0, 150, 200));
				// The same TextMesh goes to both the tutorial and ScreenText.
				TextMesh text = Obj("TutorialText", root).Text();
				Obj("Tutorial", root).Add<Tutorial_M1>(t => t.pText = text);
				Obj("TutorialScreen", root).Add<ScreenText>(s => s.text = text);
			});
			Mission(2, root => Manager(root, MissionType.Destroy, SpecialMissionType.None, new float[] { 60, 90, 120 }, 0, Column("Fokker", 2, 300)));
			// Protect the observation balloon.
			Mission(3, root =>
			{
				// The balloon passes party 1, destroy false and protect true, the pattern every
				// protected squadron here follows.
				PlanesManager m = Manager(root, MissionType.Protect, SpecialMissionType.None, new float[] { 60, 90, 120 }, 0,
					Squad("Baloon", 1, 0, 120, 0, 1, false, true), Squad("Fokker", 2, -20, 150, 400));
				m.protectType = ProtectType.Ballon;
			});
			// Escort the bomber.
			Mission(4, root =>
			{
				PlanesManager m = Manager(root, MissionType.Protect, SpecialMissionType.None, new float[] { 60, 90, 120 }, 0,
					Squad("Bomber", 1, 40, 130, -200, 1, false, true, 0), Squad("Fokker", 2, -20, 160, 400));
				m.protectType = ProtectType.Bomber;
				// MissionBomber is added to the Scripts object beside the manager.
				m.gameObject.Add<MissionBomber>();
			});
			// Down as many as possible before the clock runs out.
			Mission(5, root =>
			{
				// The Eliminate missions pair the star values 10, 30 and 60 with a time limit: 90
				// here, 120 in missions 13 and 16.
				PlanesManager m = Manager(root, MissionType.Eliminate, SpecialMissionType.None, new float[] { 10, 30, 60 }, 1, Squad("Fokker", 3, -40, 150, 300));
				m.time = 90;
			});
			Mission(6, Bombard);
			Mission(7, Scout);
			Mission(8, Coop);
			Mission(9, Survival);
			// The balloons guarded by cannons; the last one calls in the waiting squadron and carries a message.
			Mission(10, root =>
			{
				// Only this squadron starts in the Waiting state.
				SquadronClass helpers = Squad("Fokker", 2, 0, 160, 600);
				helpers.state = SquadronePhase.Waiting;
				SquadronClass messenger = Squad("BaloonWithMessage", 1, 100, 120, 300);
				messenger.spawnHelpersWhenDie = true;
				PlanesManager m = Manager(root, MissionType.Destroy, SpecialMissionType.None, new float[] { 90, 150, 210 }, 1,
					Squad("Baloon", 2, -100, 120, 300), messenger, Squad("BaloonCannon", 2, -100, 20, 300, 2, false), helpers);
				m.gameObject.Add<CloudManager>(c => c.cloud = Prefab("CloudLayer"));
			});
			Mission(11, root => Manager(root, MissionType.Destroy, SpecialMissionType.None, new float[] { 60, 90, 120 }, 1, Squad("Albatros", 3, -40, 150, 300)));
			Mission(12, root =>
			{
				PlanesManager m = Manager(root, MissionType.Protect, SpecialMissionType.None, new float[] { 60, 90, 120 }, 1,
					Squad("Ally", 2, 40, 130, -100, 1, false, true, 0), Squad("Fokker", 3, -40, 150, 400));
				// This protect mission guards two Allies but sets ProtectType.None.
				m.protectType = ProtectType.None;
			});
			Mission(13, root => { Manager(root, MissionType.Eliminate, SpecialMissionType.None, new float[] { 10, 30, 60 }, 1, Squad("Albatros", 4, -60, 150, 300)).time = 120; });
			Mission(14, root =>
			{
				// Two bombers make this the one ProtectType.Bombers mission.
				PlanesManager m = Manager(root, MissionType.Protect, SpecialMissionType.None, new float[] { 90, 120, 150 }, 2,
					Squad("Bomber", 2, 40, 130, -200, 1, false, true, 0), Squad("Albatros", 3, -40, 160, 400));
				m.protectType = ProtectType.Bombers;
			});
			// Two more fighters wait in ambush near the second squadron.
			Mission(15, root =>
			{
				Manager(root, MissionType.Destroy, SpecialMissionType.None, new float[] { 90, 120, 180 }, 2, Squad("Fokker", 2, -20, 150, 300), Squad("Albatros", 2, -20, 180, 500));
				// With AiPlaneChild setting local positions, the ambushers sit at (-300, 250, 600)
				// and (300, 250, 600) relative to the mission root.
				GameObject ambush = Obj("Ambush", root, 0, 150, 300);
				GameObject[] planes = { AiPlaneChild("Ambusher1", ambush, -300, 100, 300), AiPlaneChild("Ambusher2", ambush, 300, 100, 300) };
				// The distance trigger holds both hidden planes with a distance of 300.
				ambush.Add<SpawnPlanesDistanceTrigger>(t => { t.distance = 300; t.planes = planes; });
			});
			Mission(16, root => { Manager(root, MissionType.Eliminate, SpecialMissionType.None, new float[] { 10, 30, 60 }, 2, Squad("Fokker", 5, -80, 150, 300)).time = 120; });
			Mission(17, root => Manager(root, MissionType.Destroy, SpecialMissionType.None, new float[] { 60, 90, 120 }, 2, Squad("Baloon", 3, -60, 120, 300), Squad("Albatros", 2, -20, 160, 400)));
			Mission(18, root =>
			{
				PlanesManager m = Manager(root, MissionType.Protect, SpecialMissionType.None, new float[] { 90, 120, 150 }, 2,
					Squad("Baloon", 2, -20, 120, 0, 1, false, true), Squad("Albatros", 4, -60, 160, 400));
				m.protectType = ProtectType.Ballon;
			});
			Mission(19, root => Manager(root, MissionType.Destroy, SpecialMissionType.None, new float[] { 90, 150, 210 }, 2, Squad("Albatros", 4, -60, 150, 300), Squad("Fokker", 2, -20, 180, 500)));
			// Guard the zeppelin.
			Mission(20, root =>
			{
				PlanesManager m = Manager(root, MissionType.Protect, SpecialMissionType.None, new float[] { 90, 120, 150 }, 2,
					Squad("Zeppelin", 1, 0, 200, 0, 1, false, true, 0), Squad("Albatros", 3, -40, 180, 500));
				m.protectType = ProtectType.Zeppelin;
				m.gameObject.Add<MissionZeppelin>();
			});
		}

		// Bombard: one trigger a time; down its balloons, fly its path, the factory goes.
		static void Bombard(GameObject root)
		{
			// No squadrons here: the targets come from the bomb triggers built below.
			Manager(root, MissionType.Special, SpecialMissionType.Bombard, new float[] { 120, 180, 240 }, 0);
			BombTriggerRoot[] triggers = new BombTriggerRoot[2];
			for (int i = 0; i < triggers.Length; i++)
			{
				int n = i;
				// Paths BombTarget1 and BombTarget2; n * 800 places them at x = 0 and x = 800.
				string path = "BombTarget" + (n + 1);
				Asset(path, () => BombTarget(path, n * 800));
				// Each target asset is registered just before it is looked up by the same path;
				// BombTarget adds BombTriggerRoot to the root it returns.
				triggers[i] = Prefab(path).GetComponent<BombTriggerRoot>();
			}
			// Needs Manager to have run first: the Scripts child is found by name because
			// Manager's result is dropped here.
			root.transform.Find("Scripts").gameObject.Add<BombTriggerManager>(b => b.triggers = triggers);
		}

		static GameObject BombTarget(string name, float x)
		{
			GameObject root = Obj(name, (Transform)null, x, 0, 0);
			// The factory and its ruin share one spot 800 ahead; the ruin starts off.
			GameObject factory = Obj("fabryka", root, 0, 0, 800).Shape();
			GameObject ruin = Obj("fabryka_dead", root, 0, 0, 800).Shape().Off();
			GameObject balloon = Obj("GuardBalloon", root, 0, 120, 300).Box(8, 10, 8, true);
			Animation anim = Obj("model", balloon).Add<Animation>();
			balloon.Add<Baloon>(b => { b.HP = 100; b.anim = anim; b.type = 8; });
			// The guard balloon also carries AddToPlaneManager and is the object the trigger waits
			// to see destroyed.
			balloon.Add<AddToPlaneManager>();
			GameObject trigger = Obj("BombTrigger", root, 0, 0, 800);
			trigger.Add<Targetable>();
			trigger.Add<RadarIndicator>();
			BombTriggerPathNode[] nodes = new BombTriggerPathNode[3];
			// The three nodes sit at local z -300, -220 and -140 under the trigger, so at z 500,
			// 580 and 660 from the target's root.
			for (int i = 0; i < nodes.Length; i++) nodes[i] = Obj("PathNode" + i, trigger, 0, 150, -300 + i * 80).Add<BombTriggerPathNode>();
			GameObject arrows = Obj("Arrows", trigger, 0, 150, -400).Shape().Off();
			GameObject escort = AiPlaneChild("Escort", trigger, 0, 200, 300);
			// BombTrigger gets the path, the balloon to destroy, the arrows (starting off), both
			// factory states and the hidden escort to spawn.
			BombTrigger bomb = trigger.Add<BombTrigger>(b => { b.path = nodes; b.destroyToActivate = new[] { balloon }; b.arrows = arrows; b.fabryka = factory; b.fabryka_dead = ruin; b.planesToSpawn = new[] { escort }; });
			root.Add<BombTriggerRoot>(r => r.bombTrigger = bomb);
			return root;
		}

		// A plane waiting inside a mission object until it is released.
		static GameObject AiPlaneChild(string name, GameObject parent, float x, float y, float z)
		{
			// Each call copies the Enemies/Fokker asset, so every hidden plane is a Fokker.
			GameObject plane = (GameObject)UnityEngine.Object.Instantiate(Prefab("Enemies/Fokker"));
			plane.name = name;
			plane.tag = "Plane";
			plane.transform.parent = parent.transform;
			plane.transform.localPosition = new Vector3(x, y, z);
			plane.transform.localEulerAngles = new Vector3(0, 180, 0);
			// Each copy is left inactive, parented, tagged Plane and turned 180 degrees.
			plane.SetActive(false);
			return plane;
		}

		// Scout: reach each point in turn before the clock runs out; the two-seater's pilot and
		// gunner swap on the mode button.
		static void Scout(GameObject root)
		{
			PlanesManager m = Manager(root, MissionType.Special, SpecialMissionType.Scout, new float[] { 60, 90, 120 }, 0);
			m.time = 180;
			// The points lie at z 400, 1000 and 1600 (400 + i * 600), all at height 150.
			DistanceTrigger[] points = new DistanceTrigger[3];
			for (int i = 0; i < points.Length; i++)
			{
				GameObject point = Obj("ScoutPoint" + i, root, 0, 150, 400 + i * 600);
				// Only the middle point holds a plane, 400 beyond it; the others get an empty
				// array, not null.
				GameObject[] planes = i == 1 ? new[] { AiPlaneChild("Spotted", point, 0, 50, 400) } : new GameObject[0];
				// Assigning a ScoutPoint into a DistanceTrigger array means ScoutPoint derives
				// from DistanceTrigger.
				points[i] = point.Add<ScoutPoint>(p => { p.distance = 200; p.planes = planes; });
			}
			// ScoutManager takes the points in array order.
			m.gameObject.Add<ScoutManager>(s => s.triggers = points);
			TwoSeater(root, true);
		}

		// Co-op: the gunner of a two-seater that flies its path; down every enemy.
		static void Coop(GameObject root)
		{
			// Three Fokkers at the default enemy settings.
			Manager(root, MissionType.Special, SpecialMissionType.Coop, new float[] { 60, 90, 120 }, 0, Squad("Fokker", 3, -40, 150, 400));
			TwoSeater(root, false);
		}

		static void Survival(GameObject root)
		{
			SquadronClass waves = Squad("Fokker", 1, 0, 150, 400);
			waves.infinite = true;
			waves.delay = 3;
			// The per-wave curve passes through 1 at 1, 5 at 5 and 8 at 10.
			waves.numberOfPlanesPerWave = new AnimationCurve(new Keyframe(1, 1), new Keyframe(5, 5), new Keyframe(10, 8));
			Manager(root, MissionType.Special, SpecialMissionType.Survival, new float[] { 60, 90, 120 }, 1, waves);
		}

		// The two-seater the co-op and scout missions bring as their Player, with the co-op HUD.
		static void TwoSeater(GameObject root, bool scout)
		{
			GameObject plane = Obj("Player", root, 0, 150, -300).Tag("Player").Box(8, 2, 6, true);
			// Speed 120 and 150 HP; unlike Player, no partsPrefab is set.
			Airplane airplane = plane.Add<Airplane>(a => { a.playerCraft = true; a.maxSpeed = 120; a.HP = 150; a.expl = Prefab("Explosion"); });
			UserPlaneControl control = plane.Add<UserPlaneControl>(u => u.pPlane = plane.transform);
			AirplaneBoyance boyance = plane.Add<AirplaneBoyance>(b => { b.airplane = airplane; b.rotationAmplitude = 0.1f; });
			GameObject turret = Obj("Turret", plane, 0, 1, -2);
			GameObject gun = Obj("Gun", turret);
			Transform barrel = Obj("barrel", gun, 0, 0, 2).transform;
			// The gunner's cannon is on the gun object, not on the plane root, with party 1 and a
			// delay of 0.1.
			Cannon cannon = gun.Add<Cannon>(c => { c.missile = Prefab("Missile"); c.barrel = barrel; c.airplane = airplane; c.isControlledByPlayer = true; c.shootDelay = 0.1f; c.party = 1; });
			GameObject headCannon = Obj("HeadCannon", plane, 0, 1.5f, -2);
			// The gunner's camera is tagged MainCamera, so Camera.main, which Program's Look falls
			// back to, finds it.
			GameObject camCannon = Obj("Camera C", headCannon).Tag("MainCamera");
			Camera cannonCam = camCannon.Cam();
			// The scout head starts off and is the head UserPlaneControl takes.
			GameObject headScout = Obj("HeadScout", plane, 0, 1, 1).Off();
			Camera scoutCam = Obj("Camera C", headScout).Cam();
			control.pHead = headScout.transform;
			// The horizontal range, 90 to 270, spans 180 degrees centred on 180; the vertical runs
			// from -30 to 60.
			CannonRotation rotation = plane.Add<CannonRotation>(r => { r.horizontal = turret.transform; r.vertical = gun.transform; r.head = headCannon.transform; r.horizontalRange = new Vector2(90, 270); r.verticalRange = new Vector2(-30, 60); });
			plane.Add<UserCannonAI>(u => { u.barrel = barrel; u.cannon = new[] { cannon }; });
			plane.Add<RadarArrows>(r => r.cam = cannonCam);
			plane.Add<ScreenFlash>();
			if (!scout)
			{
				// In co-op the player does not steer: control and boyance are disabled, and the
				// plane follows the path.
				control.enabled = false;
				boyance.enabled = false;
				// The four nodes form a 400 by 600 rectangle at height 150.
				Transform[] nodes = { Obj("Node0", root, 0, 150, 300).transform, Obj("Node1", root, 400, 150, 300).transform, Obj("Node2", root, 400, 150, -300).transform, Obj("Node3", root, 0, 150, -300).transform };
				FollowPath path = Obj("FollowPath", root).Add<FollowPath>(f => f.path = nodes);
				plane.Add<AirplaneFollowPathBoyance>(f => { f.followPath = path; f.airplane = airplane; });
			}

			GameObject hud = Obj("CoopGUI", root);
			Hud w = new Hud(hud);
			GameObject hidable = w.hidable;
			// The joystick only exists once Hud is built, so it is wired into CannonRotation
			// afterwards.
			rotation.joystick = w.joystick;
			// The mode button and throttle exist only in scout mode; co-op passes null for both to
			// GUI2DCoop.
			ChangeModeButton mode = scout ? HudIcon("ChangeModeButton", hidable, 7.5f, -1).Box(1, 1, 1).Add<ChangeModeButton>() : null;
			Throttle throttle = scout ? HudIcon("Throttle", hidable, -8, 0).Add<Throttle>() : null;
			hud.Add<GUI2DCoop>(g =>
			{
				g.scoutCoop = scout; g.hidable = hidable; g.cannon = cannon; g.airplane = airplane; g.userPlaneControl = control;
				g.cannonRotation = rotation; g.airplaneBoyance = boyance; g.headCannon = headCannon; g.headScout = headScout;
				g.reloadIcon = w.reload; g.reloadDisc = w.reloadDisc; g.attackIcon = w.attack; g.throttle = throttle; g.ammoLabel = w.ammo;
				g.colorByAmmo = w.colorByAmmo; g.colorByAmmoText = w.colorByAmmoText; g.airplaneHP = w.hp; g.joystick = w.joystick; g.changeMode = mode;
			});
		}
	}
}
