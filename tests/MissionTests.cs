// Flying a mission to its end (destroy, protect, eliminate, killed) and the rules those ends rest on.
using Example;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests
{
	public class MissionTests
	{
		[Fact]
		public void DestroyMissionIsWonByShootingTheEnemiesDown()
		{
			using (Play play = new Play("GameMode\tint\t0", "MissionIndex\tint\t1"))
			{
				// Mission 1 in GameMode 0: 8 s of fire brings both Fokkers down.
				play.Fly2D().Do("mouse 0 down", "wait 8", "mouse 0 up", "wait 6");
				Assert.Contains("Hit: Fokker(Clone)", play.Log);
				// Splitting on the message gives one piece more than the number of times it
				// appears, so 2 means two kills.
				Assert.Equal(2, play.Log.Split("screen: Enemy down!").Length - 1);
				Assert.Contains("Stars: 3", play.Log);
				// A 3-star win moves MissionIndex to 2, stores the stars for mission 1 and adds
				// both kills to plane 2.
				Assert.Equal(2, play.Pref("MissionIndex"));
				Assert.Equal(3, play.Pref("star_star_a_1"));
				Assert.Equal(2, play.Pref("DestroyedPlane2"));
				Assert.True(Host.Find("MissionCompleteScreen(Clone)").activeInHierarchy);
				play.NoErrors();
			}
		}

		[Fact]
		public void ProtectMissionIsLostWithTheBalloon()
		{
			using (Play play = new Play("GameMode\tint\t0", "MissionIndex\tint\t2"))
			{
				play.Fly2D();
				// Destroys the balloon, then steps frames until no ally is left, so the ally loss
				// is settled before the player dies.
				Host.Find("Baloon(Clone)").SendMessage("Hit", Play.Shot(2, 500));
				while (PlanesManager.instance.PlanesToProtect() > 0) Host.Step();
				play.Find<Airplane>("Player").Hit(1000);
				play.Do("wait 3");
				Assert.Contains("screen: Ally down!", play.Log);
				// The first defeat holds: the reason stays AllyDestroyed, shown by the single
				// DefeatLabel4, and MissionIndex stays 2.
				Assert.Equal(DefeatReason.AllyDestroyed, PlanesManager.instance.defeatReason);
				Assert.Single(Object.FindObjectsOfType(typeof(DefeatLabel)));
				Assert.True(Host.Find("DefeatLabel4").activeInHierarchy);
				Assert.Equal(2, play.Pref("MissionIndex"));
			}
		}

		[Fact]
		public void EliminateMissionEndsWithTheClock()
		{
			using (Play play = new Play("GameMode\tint\t0", "MissionIndex\tint\t4"))
			{
				play.Fly2D();
				// A 2 s clock ends within the 3 s wait with no kill, which is a TimeOut defeat
				// shown by DefeatLabel1.
				PlanesManager.instance.time = 2;
				play.Do("wait 3");
				Assert.Equal(DefeatReason.TimeOut, PlanesManager.instance.defeatReason);
				Assert.True(Host.Find("DefeatLabel1").activeInHierarchy);

				// The same mission is flown again from the hangar. After one kill, the clock runs
				// out as a win with 1 star and MissionIndex 5.
				play.Load("hangar").Fly2D().Do("mouse 0 down", "wait 3", "mouse 0 up");
				Assert.Contains("screen: Enemy down!", play.Log);
				PlanesManager.instance.time = 0.5f;
				play.Do("wait 6");
				Assert.Contains("Stars: 1", play.Log);
				Assert.Equal(5, play.Pref("MissionIndex"));
			}
		}

		[Fact]
		public void DivingIntoTheGroundKillsThePlayer()
		{
			using (Play play = new Play("GameMode\tint\t1", "MissionIndex\tint\t1"))
			{
				// GameMode 1 with the stick held down for 10 s: the ground crash is a Killed
				// defeat, shown by DefeatLabel0, and the game pauses.
				play.Fly2D().Do("axis Vertical -1", "wait 10");
				Assert.Contains("Plane collision", play.Log);
				Assert.Equal(DefeatReason.Killed, PlanesManager.instance.defeatReason);
				Assert.True(Host.Find("DefeatLabel0").activeInHierarchy);
				Assert.True(Settings.pause);
			}
		}
	}
}

namespace Tests
{
	public class MissionRuleTests
	{
		[Theory]
		[InlineData(MissionType.Destroy, 80, 2)]
		[InlineData(MissionType.Eliminate, 45, 2)]
		[InlineData(MissionType.Protect, 500, 1)]
		public void StarsFollowTheClock(MissionType type, float time, int stars)
		{
			using (Play play = new Play("MissionIndex\tint\t1"))
			{
				play.Load("missionTemplate");
				PlanesManager m = PlanesManager.instance;
				// Sets the mission type, clock and thresholds on the scene's PlanesManager and
				// reads the static stars. 80 s between the 60 and 90 thresholds gives 2, 45 s
				// between 30 and 60 gives 2, and 500 s of Protect, past every threshold, gives 1.
				m.missionType = type;
				m.time = time;
				m.starTimes = type == MissionType.Eliminate ? new float[] { 10, 30, 60 } : new float[] { 60, 90, 120 };
				m.CalculateStars();
				Assert.Equal(stars, PlanesManager.stars);
			}
		}

		[Theory]
		[InlineData(GameMode.Arcade, 1, 1, 0)]
		[InlineData(GameMode.Arcade, 2, 1, 10)]
		[InlineData(GameMode.Simulator, 1, 1, 20)]
		[InlineData(GameMode.WarHero, 1, 2, 20)]
		[InlineData(GameMode.WarHero, 1, 1, 10)]
		public void HitsCountByModeAndParty(GameMode mode, int target, int shooter, float damage)
		{
			Settings.gameMode = mode;
			// A base hit of 10, judged by mode and by target and shooter party. Arcade gives 0
			// within party 1 and 10 against party 2, the simulator gives 20, and WarHero gives 20
			// across parties but 10 within one.
			Assert.Equal(damage, GameModeSettings.HitByMode(10, target, shooter));
			Settings.gameMode = GameMode.Arcade;
		}

		[Fact]
		public void SquadronSendsItsWavesAndCountsThem()
		{
			using (Play play = new Play("MissionIndex\tint\t1"))
			{
				play.Load("missionTemplate");
				PlanesManager m = PlanesManager.instance;
				// Two planes in each of two waves, with a 1 s delay.
				SquadronClass squad = new SquadronClass { prefabName = "Fokker", num = 2, numWaves = 2, delay = 1, destroy = true, pos = new Vector3(0, 300, 2000), spread = new Vector3(50, 0, 0) };
				m.squadron = new[] { squad };
				squad.Init(m);
				// Init counts every wave ahead: 2 × 2 = 4.
				Assert.Equal(4, squad.GetPlanesCount());
				play.Do("wait 1.5");
				Assert.Equal(SquadronePhase.Spawned, squad.state);
				Assert.Equal(2, squad.plane.Length);
				Assert.Equal(4, m.PlanesToDestroy());
				// Destroying the first wave sends the squadron back to NotSpawned, and the count
				// drops to the 2 planes of the remaining wave.
				foreach (GameObject p in squad.plane) Object.Destroy(p);
				play.Do("wait 2.5");
				Assert.Equal(SquadronePhase.NotSpawned, squad.state);
				Assert.Equal(2, squad.GetPlanesCount());
				// The second wave follows; once it is destroyed too, the squadron is Destroyed and
				// nothing is left to shoot.
				play.Do("wait 1.5");
				Assert.Equal(SquadronePhase.Spawned, squad.state);
				foreach (GameObject p in squad.plane) Object.Destroy(p);
				play.Do("wait 2.5");
				Assert.Equal(SquadronePhase.Destroyed, squad.state);
				Assert.Equal(0, m.PlanesToDestroy());
			}
		}

		[Fact]
		public void EndMissionKeepsTheProgress()
		{
			using (Play play = new Play("MissionIndex\tint\t3", "DestroyedPlane2\tint\t4"))
			{
				Settings.gameMode = GameMode.Simulator;
				Settings.StartMission();
				// A simulator run of mission 3 with three kills of plane 2, 300 points and 2
				// stars.
				Settings.destroyed[2] = 3;
				Settings.score = 300;
				PlanesManager.stars = 2;
				Settings.EndMission();
				// The end stores the score, adds the kills to the saved 4 for 7, moves to mission
				// 4 and saves the stars under the simulator key.
				Assert.Equal(300, play.Pref("MissionScore3"));
				Assert.Equal(7, play.Pref("DestroyedPlane2"));
				Assert.Equal(4, play.Pref("MissionIndex"));
				Assert.Equal(2, play.Pref("star_star_s_3"));
				string firstTime = PlayerPrefs.GetString("MissionCompleteTime");
				Assert.NotEqual("", firstTime);

				// Replaying mission 3 with 1 star keeps the best 2 stars, adds the same 3 kills
				// again for 10, leaves the completion time as it was and writes no star_star_a_
				// key.
				PlayerPrefs.SetInt("MissionIndex", 3);
				PlanesManager.stars = 1;
				Settings.EndMission();
				Assert.Equal(2, play.Pref("star_star_s_3"));
				Assert.Equal(10, play.Pref("DestroyedPlane2"));
				Assert.Equal(firstTime, PlayerPrefs.GetString("MissionCompleteTime"));
				Assert.False(PlayerPrefs.HasKey("star_star_a_3"));
				Settings.gameMode = GameMode.Arcade;
			}
		}

		[Fact]
		public void InThreeDTheMissionEndsInTheHangar()
		{
			using (Play play = new Play("GameMode\tint\t1", "MissionIndex\tint\t1", "Callibrated3D\tint\t1"))
			{
				// In calibrated 3D the same win goes through loading straight to the hangar, with
				// index 2 and 3 stars under star_star_s_1.
				play.Fly3D().Do("mouse 0 down", "wait 8", "mouse 0 up", "wait 6");
				Assert.Contains("Stars: 3", play.Log);
				Assert.Contains("scene: loading", play.Log);
				play.Do("wait 4");
				Assert.Equal("hangar", Application.loadedLevelName);
				Assert.Equal(2, play.Pref("MissionIndex"));
				Assert.Equal(3, play.Pref("star_star_s_1"));
				Settings.gameMode = GameMode.Arcade;
			}
		}

		[Fact]
		public void ThePlayerIsHitAndHealsOutOfCombat()
		{
			using (Play play = new Play("GameMode\tint\t0", "MissionIndex\tint\t5"))
			{
				play.Fly2D();
				Airplane player = play.Find<Airplane>("Player");
				// A missile placed 20 units ahead of the player, flying back at it, with damage
				// 40.
				GameObject shot = Object.Instantiate(Resources.Load("Missile"), player.transform.position + player.transform.forward * 20, Quaternion.LookRotation(-player.transform.forward)) as GameObject;
				shot.GetComponent<Missile>().damage = 40;
				play.Do("wait 0.1");
				Assert.Contains("Hit: Player", play.Log);
				// 100 HP less 40 leaves 60, and a texture is drawn through GUI.
				Assert.Equal(60, player.HP, 0);
				Assert.Contains(GUI.Draws, d => d.StartsWith("DrawTexture"));
				// The HP does not rise in the first 3 s after the hit; 5 s later it is almost
				// full.
				play.Do("wait 3");
				Assert.InRange(player.HP, 59, 61);
				play.Do("wait 5");
				Assert.InRange(player.HP, 90, 101);
			}
		}
	}
}
