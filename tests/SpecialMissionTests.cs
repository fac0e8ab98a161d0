// The special missions (bombard, scout, co-op, survival, bomber, zeppelin, balloons) to their ends,
// and the rules they rest on.
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests
{
	public class SpecialMissionTests
	{
		/// <summary>
		/// Places the object named Player at the given world position and resets its rotation to
		/// identity, so the waits that follow start from a known spot and heading.
		/// </summary>
		static void Teleport(Play play, Vector3 position)
		{
			Transform player = Host.Find("Player").transform;
			player.position = position;
			player.rotation = Quaternion.identity;
		}

		[Fact]
		public void BombardGoesTargetByTargetThroughThePath()
		{
			// MissionIndex 5 and GameMode 0 are saved, so Fly2D lands in that mission through the
			// start and hangar buttons.
			using (Play play = new Play("GameMode\tint\t0", "MissionIndex\tint\t5"))
			{
				play.Fly2D();
				// The second target's trigger is fetched before anything happens, because it must
				// start inactive; it becomes active later only once the manager has moved past the
				// first target.
				GameObject second = Host.Find("BombTarget2(Clone)").transform.Find("BombTrigger").gameObject;
				Assert.False(second.activeSelf);
				// The hit is delivered to the guard balloon as a message carrying a party-1 shot
				// of 200 damage, so no aiming is needed; after one second the path prompt and the
				// arrows must show.
				Host.Find("GuardBalloon").SendMessage("HitByPlayer", Play.Shot(1, 200));
				play.Do("wait 1");
				Assert.Contains("screen: Fly through the path to deploy a bomb", play.Log);
				Assert.True(Host.Find("Arrows").activeSelf);
				// No input is given during these 25 seconds, yet afterwards the first target must
				// be reported destroyed, its dead model shown, the second trigger on, and
				// currIndex advanced from 0 to 1.
				play.Do("wait 25");
				Assert.Contains("screen: Target destroyed", play.Log);
				Assert.True(Host.Find("fabryka_dead").activeInHierarchy);
				Assert.True(second.activeSelf);
				Assert.Equal(1, Host.Find("Scripts").GetComponent<BombTriggerManager>().currIndex);

				// After moving to this point, 12 seconds must end the mission with a star line and
				// advance the saved MissionIndex from 5 to 6.
				Teleport(play, new Vector3(800, 150, 400));
				play.Do("wait 12");
				Assert.Contains("Stars:", play.Log);
				Assert.Equal(6, play.Pref("MissionIndex"));
			}
		}

		[Theory]
		[InlineData(10, 2)]
		[InlineData(50, 1)]
		[InlineData(100, 0)]
		public void PathNodeTellsHowCloseThePlayerIs(float distance, int inRadius)
		{
			// No prefs are needed here: the node sits at the origin with its fields at their
			// defaults, and only the plane's z changes, so a distance of 10 gives 2, 50 gives 1
			// and 100 gives 0.
			using (Play play = new Play())
			{
				GameObject node = new GameObject("Node");
				BombTriggerPathNode n = node.AddComponent<BombTriggerPathNode>();
				Transform player = new GameObject("Plane").transform;
				player.position = new Vector3(0, 0, distance);
				Assert.Equal(inRadius, n.IsInRadius(player));
			}
		}

		[Fact]
		public void ScoutReachesItsPointsInTurn()
		{
			using (Play play = new Play("GameMode\tint\t0", "MissionIndex\tint\t6"))
			{
				// Tapping ChangeModeButton hands control to the pilot: plane control is enabled
				// and cannon rotation disabled, and the scout head shows before its first point.
				play.Fly2D().Do("tap ChangeModeButton", "wait 1");
				Assert.True(play.Find<UserPlaneControl>("Player").enabled);
				Assert.False(play.Find<CannonRotation>("Player").enabled);
				Assert.True(Host.Find("HeadScout").activeSelf);
				Assert.False(Host.Find("ScoutPoint1").activeSelf);
				// Each 20-second wait must reveal the next scout step: first the acquired-target
				// message with ScoutPoint1 shown, then the spotted message with its marker.
				play.Do("wait 20");
				Assert.Contains("screen: Target aquired. New mission target", play.Log);
				Assert.True(Host.Find("ScoutPoint1").activeSelf);
				play.Do("wait 20");
				Assert.Contains("Enemy spotted!", play.Log);
				Assert.True(Host.Find("Spotted").activeInHierarchy);
				// Lowering PlanesManager's time to 0.5 makes the next one-second wait end in a
				// TimeOut defeat; 15 seconds later a star line is still logged and MissionIndex
				// moves from 6 to 7.
				PlanesManager.instance.time = 0.5f;
				play.Do("wait 1");
				Assert.Equal(DefeatReason.TimeOut, PlanesManager.instance.defeatReason);
				play.Do("wait 15");
				Assert.Contains("Stars:", play.Log);
				Assert.Equal(7, play.Pref("MissionIndex"));
			}
		}

		[Fact]
		public void CoopGunnerShootsWhileThePilotFlies()
		{
			using (Play play = new Play("GameMode\tint\t0", "MissionIndex\tint\t7"))
			{
				play.Fly2D();
				// In the co-op mission there is no mode button and CanBeCollided returns false.
				Assert.Null(Host.Find("ChangeModeButton"));
				Assert.False(PlanesManager.CanBeCollided());
				// Holding the fire button for 60 seconds must bring down exactly three planes and
				// end the mission with stars.
				play.Do("mouse 0 down", "wait 60");
				Assert.Equal(3, PlanesManager.instance.planesKilled);
				Assert.Contains("Stars:", play.Log);
			}
		}

		[Fact]
		public void CoopGunnerLooksAlongTheGunAndPauses()
		{
			using (Play play = new Play("GameMode\tint\t0", "MissionIndex\tint\t7"))
			{
				// Holding the Horizontal axis for two seconds turns the gun, and the head camera's
				// yaw must match it when both are rounded to whole degrees.
				play.Fly2D().Do("axis Horizontal 1", "wait 2");
				Assert.Equal(Host.Find("Gun").transform.eulerAngles.y, Host.Find("HeadCannon").transform.eulerAngles.y, 0);
				// Pausing through NoteMenu sets timeScale to 0 and Continue sets it back to 1;
				// Play's Dispose also resets timeScale to 1 in case an assert fails while paused.
				play.Do("tap NoteMenu", "wait 1");
				Assert.True(Host.Find("PauseMenu").activeSelf);
				Assert.Equal(0, Time.timeScale);
				play.Do("tap ContinueButton", "wait 1");
				Assert.False(Host.Find("PauseMenu").activeSelf);
				Assert.Equal(1, Time.timeScale);
			}
		}

		[Fact]
		public void CoopPlayerIsHitOnlyFromBehind()
		{
			using (Play play = new Play("GameMode\tint\t0", "MissionIndex\tint\t7"))
			{
				play.Fly2D();
				GameObject player = Host.Find("Player");
				// A party-2 shot turned 180 degrees from the player's facing must not hit the
				// player, while one facing the same way as the player does; that same aligned shot
				// can also hit a Fokker.
				Missile shot = Play.Shot(2, 10);
				shot.transform.rotation = player.transform.rotation * Quaternion.Euler(0, 180, 0);
				Assert.False(Airplane.CanHit(shot, player));
				shot.transform.rotation = player.transform.rotation;
				Assert.True(Airplane.CanHit(shot, player));
				Assert.True(Airplane.CanHit(shot, Host.Find("Fokker(Clone)")));
			}
		}

		[Fact]
		public void SurvivalSendsGrowingWavesUntilThePlayerFalls()
		{
			using (Play play = new Play("GameMode\tint\t0", "MissionIndex\tint\t8"))
			{
				// Seven seconds of fire downs one plane, which the counter label shows; six more
				// seconds must bring a wave of two planes in squadron 0.
				play.Fly2D().Do("mouse 0 down", "wait 7", "mouse 0 up");
				Assert.Equal(1, PlanesManager.instance.planesKilled);
				Assert.Equal("1", play.Find<TextMesh>("PlanesDestroyedLabel").text);
				play.Do("wait 6");
				Assert.Equal(2, PlanesManager.instance.squadron[0].plane.Length);
				// A 1000-point hit ends the run: the victory label shows, the defeat label is
				// gone, a score of 1 is saved and handed to the submit button, experience rises
				// above 0, and an interstitial is logged.
				play.Find<Airplane>("Player").Hit(1000);
				play.Do("wait 1");
				Assert.True(Host.Find("SurvivalVictoryLabel").activeInHierarchy);
				Assert.Null(Host.Find("SurvivalDefeatLabel"));
				Assert.Equal("1", play.Find<TextMesh>("PlanesKilledLabel").text);
				Assert.Equal(1, play.Pref("SurvivalScore"));
				Assert.True(play.Pref("Experience") > 0);
				Assert.Equal(1, play.Find<SubmitScore>("SubmitScoreButton").score);
				Assert.Contains("AdMob: interstitial shown", play.Log);
			}
		}

		[Theory]
		[InlineData(0.9f, 3)]
		[InlineData(0.6f, 2)]
		[InlineData(0.35f, 1)]
		public void BomberMissionStarsFollowTheBombersHP(float hp, int stars)
		{
			// Only MissionIndex is saved and missionTemplate is loaded directly, without the start
			// and hangar scenes.
			using (Play play = new Play("MissionIndex\tint\t3"))
			{
				play.Load("missionTemplate").Do("wait 1");
				Airplane bomber = play.Find<Airplane>("Bomber(Clone)");
				// HP becomes GetHPPercent() times HP times the given fraction; CalculateStars must
				// then give 3, 2 and 1 stars for 0.9, 0.6 and 0.35.
				bomber.HP = bomber.GetHPPercent() * bomber.HP * hp;
				PlanesManager.instance.CalculateStars();
				Assert.Equal(stars, PlanesManager.stars);
			}
		}

		[Fact]
		public void ZeppelinPartsFallToHitsAndTheLastTakesTheZeppelin()
		{
			using (Play play = new Play("GameMode\tint\t0", "MissionIndex\tint\t19"))
			{
				play.Fly2D();
				// Stars are computed before any damage, to show that an untouched zeppelin is
				// worth 3.
				PlanesManager.instance.CalculateStars();
				Assert.Equal(3, PlanesManager.stars);
				// Each Part's _center object receives a 300-damage party-2 shot by message; losing
				// Part0 and Part1 leaves 2 parts and drops the rating to 1 star.
				for (int i = 0; i < 2; i++) Host.Find("Part" + i + "_center").SendMessage("Hit", Play.Shot(2, 300));
				play.Do("wait 0.1");
				Assert.Equal(2, MissionZeppelin.instance.GetPartsLeft());
				PlanesManager.instance.CalculateStars();
				Assert.Equal(1, PlanesManager.stars);
				// Losing Part2 and Part3 as well must remove the zeppelin within four seconds and
				// end in an AllyDestroyed defeat that shows DefeatLabel5.
				for (int i = 2; i < 4; i++) Host.Find("Part" + i + "_center").SendMessage("Hit", Play.Shot(2, 300));
				play.Do("wait 4");
				Assert.Null(Host.Find("Zeppelin(Clone)"));
				Assert.Equal(DefeatReason.AllyDestroyed, PlanesManager.instance.defeatReason);
				Assert.True(Host.Find("DefeatLabel5").activeInHierarchy);
			}
		}

		[Fact]
		public void BalloonsSwayFallCountAndCallHelp()
		{
			// SettingsClouds 1 is saved so that the cloud layer is created and active.
			using (Play play = new Play("GameMode\tint\t0", "MissionIndex\tint\t9", "SettingsClouds\tint\t1"))
			{
				play.Fly2D();
				Assert.True(Host.Find("CloudLayer(Clone)").activeSelf);
				GameObject messenger = Host.Find("BaloonWithMessage(Clone)");
				// The messenger's start position is kept to check both its sway after one second
				// and its later drop of more than 5 units.
				Vector3 before = messenger.transform.position;
				play.Do("wait 1");
				Assert.NotEqual(before, messenger.transform.position);
				// Squadron 3 waits until the messenger is hit; shooting the plain balloon logs a
				// kill but must leave the squadron empty.
				SquadronClass helpers = PlanesManager.instance.squadron[3];
				Assert.Equal(SquadronePhase.Waiting, helpers.state);
				GameObject plain = Host.Find("Baloon(Clone)");
				plain.GetComponent<Baloon>().anim = null;
				plain.SendMessage("Hit", Play.Shot(1, 200));
				play.Do("wait 0.1");
				Assert.Contains("screen: Enemy down!", play.Log);
				Assert.Empty(helpers.plane);
				// The messenger hit logs the recovered report, puts two planes into squadron 3,
				// and counts one in Settings.destroyed[8]; 15 seconds later the messenger is gone.
				messenger.SendMessage("HitByPlayer", Play.Shot(1, 200));
				play.Do("wait 1");
				Assert.Contains("screen: Intelligence report recovered", play.Log);
				Assert.Equal(2, helpers.plane.Length);
				Assert.Equal(1, Settings.destroyed[8]);
				Assert.True(messenger.transform.position.y < before.y - 5);
				play.Do("wait 15");
				Assert.Null(Host.Find("BaloonWithMessage(Clone)"));
			}
		}
	}
}
