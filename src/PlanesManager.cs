/*
 * Runs one mission in a Unity air-combat scene. It sets up audio, settings and the player
 * reference, spawns the configured squadrons, and each frame advances the mission clock and checks
 * for defeat and victory, then starts a coroutine that ends or aborts the mission. The targeting
 * queries (cone, best in cone, nearest, quest) search the squadron planes and the Targetable
 * objects registered through AddPlane, filtered by a party bit mask. Start relies on Awake having
 * run, and it calls Spawn before SetupMissionType because the target counts read the initialised
 * squadrons. missionEnded stops Update once an end coroutine has begun, and RespawnPlayer clears
 * it so the mission can continue.
 */
using UnityEngine;
using System.Collections;


[System.Serializable]
public class PlanesManager : MonoBehaviour
{
	public MissionType		missionType;
	public SpecialMissionType	specialMissionType;
	/// <summary>
	/// Mission clock in seconds. Eliminate missions and Scout special missions count it down from
	/// this value, and all other missions count it up. SetupMissionType resets it to 0 for Destroy
	/// and Protect.
	/// </summary>
	public float				time = 3;

	

	GameObject pPlayer;
	Airplane pPlayerAirplane;
	public TextMesh			pGui;
	public TextMesh			pGuiTimer;
	
	
	/// <summary>
	/// Static, so the result of CalculateStars is shared by every instance and keeps its value
	/// after this object is destroyed.
	/// </summary>
	[System.NonSerialized]
	public static int stars = 0;
	/// <summary>
	/// A negative value hides the timer text in Start. Otherwise PrintTimer shows it as minutes and
	/// seconds.
	/// </summary>
	public int timer = -1;

	GameObject playerPlane;
	/// <summary>
	/// Party bit of the player. A query includes the player only when this bit is set in its
	/// partyFlag.
	/// </summary>
	int playerParty = 1;
	
	/// <summary>
	/// Three thresholds that CalculateStars compares against time, one star per threshold met.
	/// </summary>
	public float[] starTimes = new float[3];
	public SquadronClass[] squadron;
	SquadronClass waitingSquadron;
	/// <summary>
	/// Targetable objects registered through AddPlane. Nothing here removes entries, so every query
	/// skips null (destroyed) ones.
	/// </summary>
	ArrayList otherPlanes = new ArrayList();
	
	/// <summary>
	/// Target count taken at setup. When an Eliminate clock runs out, the remaining count is
	/// compared against it.
	/// </summary>
	public int startTargetCount;

	GameObject quickMessage;
	[System.NonSerialized]
	public static PlanesManager instance;
	[System.NonSerialized]
	static AudioSource[] loopedAudio;
	
	int planesToDestroy;
	int planesToProtect;
	
	/// <summary>
	/// Index passed to RenderSettingsChanger.Set in Awake.
	/// </summary>
	public int environment;
	
	public bool hideRadarStars;
	public ProtectType protectType;
	[HideInInspector]
	public DefeatReason	defeatReason;	
	
	BombTriggerManager bombTriggerManager;
	ScoutManager scoutManager;
	
	
	public int planesKilled = 0;
	bool missionEnded;
	
	/// <summary>
	/// Sets the static instance first, so other components' Start methods can reach this manager.
	/// It also makes sure the mission interface and settings components exist, and moves the cloud
	/// prefab from a CloudManager onto MissionSettings before destroying that CloudManager.
	/// </summary>
	public virtual void Awake()
	{
		instance = this;
		
		Instantiate(Resources.Load("GlobalAudio"));
		
		MissionInterface mi = (MissionInterface)GetComponent(typeof(MissionInterface));
		if (mi == null)
			gameObject.AddComponent(typeof(MissionInterface));
		
		
		
		CloudManager cloudManager = (CloudManager)GetComponent(typeof(CloudManager));
		object cloudsPrefab = null;
		if (cloudManager)
			cloudsPrefab = cloudManager.cloud;
		
		Destroy(cloudManager);
		
		MissionSettings mos = (MissionSettings)GetComponent(typeof(MissionSettings));
		if (mos == null)
			mos = (MissionSettings)gameObject.AddComponent(typeof(MissionSettings));
			
		if(cloudsPrefab != null)
			mos.clouds = cloudsPrefab as GameObject;
			
		// changer is used without a null check, so the scene needs a RenderSettingsChanger.
		RenderSettingsChanger changer = (RenderSettingsChanger)FindObjectOfType(typeof(RenderSettingsChanger));			
		changer.Set(environment);
		
		Settings.pause = false;
		
		planesKilled = 0;

	}
	
	/// <summary>
	/// Destroy and Eliminate missions take their start count from planes to destroy, and all other
	/// types take it from planes to protect. Bombard and Scout fetch their manager from this
	/// GameObject, and Update later polls it for completion.
	/// </summary>
	public virtual void SetupMissionType ()
	{
		//get time
		if (missionType == MissionType.Destroy || missionType == MissionType.Protect)
			time = 0;
		
		if (missionType == MissionType.Destroy || missionType == MissionType.Eliminate)
			startTargetCount = PlanesToDestroy();
		else
			startTargetCount = PlanesToProtect();
		
		if (specialMissionType == SpecialMissionType.Bombard)	
			bombTriggerManager = (BombTriggerManager)GetComponent(typeof(BombTriggerManager));	
		else if(specialMissionType == SpecialMissionType.Scout)
			scoutManager = (ScoutManager)GetComponent(typeof(ScoutManager));
	}
	
	public virtual void Start() 
	{
		Settings.StartMission();
		
		gameObject.AddComponent(typeof(FadeInOut));
		((FadeInOut)gameObject.GetComponent(typeof(FadeInOut))).FadeIn(2);
		
		// Requires an object named "Player" that carries an Airplane component. Update reads its
		// HP every frame.
		pPlayer = GameObject.Find("Player");
		pPlayerAirplane = (Airplane)pPlayer.GetComponent(typeof(Airplane));
		
		if (timer < 0)
		{
			if (pGuiTimer)
				pGuiTimer.gameObject.SetActive(false);
		}
		else
			PrintTimer();
		
		// Spawn must precede SetupMissionType, because the target counts read squadrons that Spawn
		// initialises.
		Spawn();
		SetupMissionType();
		
		DisplayScreen(ScreenType.MissionObjectives);	
	}
	
	public virtual void Spawn()
	{		
		playerPlane = pPlayer;
		playerParty = 1;
			
		if (squadron.Length > 0)
		{
			// Each squadron gets Init with this manager before its first Idle call.
			for (var i = 0; i < squadron.Length; ++i)
			{
				//squadron is an array of SquadronClass
				SquadronClass squad = squadron[i];
				squad.Init(this);
				squad.Idle();			
			}
		}		
	}
	
	public virtual void PrintTimer()
	{
		if (!pGuiTimer)
			return;
		
		// For example, timer 95 gives minutes 1 and seconds 35, shown as "1:35". Timer 65 gives
		// "1:05", because seconds under 10 get a leading zero.
		var minutes = timer / 60;
		var seconds = timer % 60;
		
		if (seconds < 10)
			pGuiTimer.text = "" + minutes + ":0" + seconds;
		else
			pGuiTimer.text = "" + minutes + ":" + seconds;
	}
	
	//Returns current time as 1:32 etc. of type string
	public virtual string GetTimeAsString()
	{
		// The float clock is truncated, so time 92.7 gives mins 1 and secs 32, returned as "1:32".
		var mins = (int)(time / 60);
		var secs = (int)(time % 60);
		
		if (secs >= 10)
			return "" + mins + ":" + secs;
		else
			return "" + mins + ":0" + secs;
	}
	
	/// <summary>
	/// Clears only the first matching slot and stops there. The null slot is then skipped by every
	/// query and count.
	/// </summary>
	public virtual void RemovePlane(GameObject pl)
	{
		for (var i = 0; i < squadron.Length; ++i)
		{
			SquadronClass squad = squadron[i];
			for (var j = 0; j < squad.plane.Length; ++j)
			{
				if (pl == squad.plane[j])
				{
					squad.plane[j] = null;
					return;
				}
			}
		}	
	}
	
	/// <summary>
	/// Returns the first match, not the best one. It checks the player, then squadron planes, then
	/// otherPlanes. dot is a cosine threshold compared strictly, so 0.9 accepts targets within
	/// about 25.8 degrees of canonDir, provided canonDir has unit length.
	/// </summary>
	public virtual GameObject GetPlaneInCone(Vector3 canonPos, Vector3 canonDir, float dot, int partyFlag)
	{
		GameObject candidate;
		Vector3 dirTo;
		
		if (playerPlane != null && (playerParty & partyFlag) != 0)
		{
			candidate = playerPlane;
			dirTo = Vector3.Normalize(candidate.transform.position - canonPos);
			if (Vector3.Dot(canonDir, dirTo) > dot)
				return candidate;
		}
		
		for (var i = 0; i < squadron.Length; ++i)
		{
			SquadronClass squad = squadron[i];
			
			if ((partyFlag & squad.party) > 0)
				for (var j = 0; j < squad.plane.Length; ++j)
				{
					candidate = squad.plane[j];
					if (candidate != null)
					{
						dirTo = Vector3.Normalize(candidate.transform.position - canonPos);
						if (Vector3.Dot(canonDir, dirTo) > dot)
							return candidate;
					}
				}
		}
		
		foreach (Targetable targetable in otherPlanes)
		{
			if (targetable == null || (partyFlag & targetable.GetParty()) <= 0)
				continue;
			
			dirTo = Vector3.Normalize(targetable.transform.position - canonPos);
			
			if (Vector3.Dot(canonDir, dirTo) > dot)
				return targetable.gameObject;
		}
		
		return null;
	}
	
	/// <summary>
	/// Scans squadrons and otherPlanes for the highest dot product above the threshold. Unlike
	/// GetPlaneInCone, it never considers the player plane. It returns null if nothing beats dot.
	/// </summary>
	public virtual GameObject GetBestPlaneInCone(Vector3 canonPos, Vector3 canonDir, float dot, int partyFlag)
	{
		float bestValue = dot;
		GameObject best = null;
		
		for (var i = 0; i < squadron.Length; ++i)
		{
			SquadronClass squad = squadron[i];
			
			if ((partyFlag & squad.party) > 0)
				for (var j = 0; j < squad.plane.Length; ++j)
				{
					GameObject candidate = squad.plane[j];
					if (candidate != null)
					{
						Vector3 dirTo = Vector3.Normalize(candidate.transform.position - canonPos);
						float value = Vector3.Dot(canonDir, dirTo);
						
						if (value > bestValue)
						{
							bestValue = value;
							best = candidate;
						}
					}
				}
		}
		
		foreach (Targetable targetable in otherPlanes)
		{
			if (targetable == null || (partyFlag & targetable.GetParty()) <= 0)
				continue;
			
			Vector3 dirTo = Vector3.Normalize(targetable.transform.position - canonPos);
			float value = Vector3.Dot(canonDir, dirTo);
			
			if (value > bestValue)
			{
				bestValue = value;
				best = targetable.gameObject;
			}
		}

		return best;
	}
	
	/// <summary>
	/// sqrDist is a squared radius limit, so a 500-unit range is passed as 250000. When the player
	/// is eligible, Random.Range(0, 100) below 30 returns the player at once, a 30 percent chance,
	/// whatever the distance.
	/// </summary>
	public virtual GameObject GetNearestPlane(GameObject me, Vector3 pos, float sqrDist, int partyFlag)
	{
		float tmp;
		float minSqrDist = sqrDist;
		GameObject planeMinSqrDist = null;
		
		if ((playerPlane != null) && ((playerParty & partyFlag) != 0))
		{
			int chance = Random.Range(0, 100);
			if(chance < 30)
				return playerPlane;
			
			tmp = Vector3.SqrMagnitude(pos - playerPlane.transform.position);
			
			if (tmp < minSqrDist)
			{
				minSqrDist = tmp;
				planeMinSqrDist = playerPlane;
			}
		}
		
		for (var i = 0; i < squadron.Length; ++i)
		{
			SquadronClass squad = squadron[i];
			
			if ((partyFlag & squad.party) > 0)
				for (var j = 0; j < squad.plane.Length; ++j)
				{
					GameObject candidate = squad.plane[j];
					// Skipping me keeps the asker from choosing itself.
					if ((candidate != null) && (candidate != me))
					{
						tmp = Vector3.SqrMagnitude(pos - candidate.transform.position);
						
						if (tmp < minSqrDist)
						{
							minSqrDist = tmp;
							planeMinSqrDist = candidate;
						}
					}
				}
		}
		
		foreach (Targetable targetable in otherPlanes)
		{
			if ((targetable == null) || (targetable.gameObject == me) || ((partyFlag & targetable.GetParty()) <= 0))
				continue;
			
			tmp = Vector3.SqrMagnitude(pos - targetable.transform.position);
			
			if (tmp < minSqrDist)
			{
				minSqrDist = tmp;
				planeMinSqrDist = targetable.gameObject;
			}
		}
		
		if (planeMinSqrDist == null)
			return null;
		
		// If the nearest plane has a Targetable, the result is whatever its GetRandomTargetable
		// returns, not the plane itself.
		Targetable go = (Targetable)planeMinSqrDist.GetComponent(typeof(Targetable));
		if (go)
			planeMinSqrDist = go.GetRandomTargetable();
		
		return planeMinSqrDist;
	}

	/// <summary>
	/// Gathers planes from protect or destroy squadrons in matching parties, plus otherPlanes
	/// entries whose GetQuest is true. It excludes me and the player, then picks one uniformly,
	/// since the integer Random.Range excludes its upper bound. Returns null if none qualify.
	/// </summary>
	public virtual GameObject GetQuestPlane (GameObject me, int partyFlag)
	{
		ArrayList planeList = new ArrayList();
		
		for (var i = 0; i < squadron.Length; ++i)
		{
			SquadronClass squad = squadron[i];
			
			// The two nested ifs act as one AND condition.
			if ((partyFlag & squad.party) > 0)
			if (squad.protect || squad.destroy)
				for (var j = 0; j < squad.plane.Length; ++j)
				{
					GameObject candidate = squad.plane[j];
					if ((candidate != null) && (candidate != me))
						planeList.Add(candidate);
				}
		}

		foreach (Targetable targetable in otherPlanes)
		{
			if ((targetable == null) || (targetable.gameObject == me) || ((partyFlag & targetable.GetParty()) <= 0))
				continue;
			
			if (targetable.GetQuest())
				planeList.Add(targetable.gameObject);
		}
		
		if (planeList.Count == 0)
			return null;
		
		GameObject go = planeList[Random.Range(0, planeList.Count)] as GameObject;
		Targetable goGO = (Targetable)go.GetComponent(typeof(Targetable));
		if (goGO)
			go = goGO.GetRandomTargetable();
		
		return go;
	}
	
	/// <summary>
	/// Adds GetPlanesCount for each destroy squadron not yet Destroyed, plus one for each visible
	/// otherPlanes entry, whatever its party. The result is also cached in planesToDestroy.
	/// </summary>
	public virtual int PlanesToDestroy ()
	{
		var destroyCount = 0;
		
		
		for (var i = 0; i < squadron.Length; ++i)
		{
			SquadronClass squad = squadron[i];

			if (squad.destroy && squad.state != SquadronePhase.Destroyed)
				destroyCount += squad.GetPlanesCount();
		}
		
		foreach (Targetable targetable in otherPlanes)
		{
			if (targetable != null && targetable.IsVisible())
				destroyCount += 1;
		}
		planesToDestroy = destroyCount;
		return destroyCount;
	}
	
	/// <summary>
	/// Counts only squadrons marked protect that are not Destroyed. otherPlanes never count here.
	/// </summary>
	public virtual int PlanesToProtect()
	{
		var destroyCount = 0;
		
		for (var i = 0; i < squadron.Length; ++i)
		{
			SquadronClass squad = squadron[i];
			if (squad.protect && squad.state != SquadronePhase.Destroyed)
				destroyCount += squad.GetPlanesCount();
		}
		
		planesToProtect = destroyCount;
		return destroyCount;
	}
	
	/// <summary>
	/// Also callable from the inspector context menu. It spawns every squadron still in the Waiting
	/// phase.
	/// </summary>
	[ContextMenu("CallWaitingSquad")]
	public virtual void CallWaitingSquad()
	{
		for (var i = 0; i < squadron.Length; ++i)
		{
			if (squadron[i].state == SquadronePhase.Waiting)
				squadron[i].Spawn();
		}
	}
	
	/// <summary>
	/// Finds the destroy-squadron plane nearest the player, ignoring party and otherPlanes. The 1e9
	/// starting bound leaves out planes farther than about 31623 units. Returns null if none
	/// remain.
	/// </summary>
	public virtual GameObject GetMissionTarget()
	{
		var playerPos = playerPlane.transform.position;
		
		var minSqrDist = 1e9f;
		GameObject mostClose = null;
		for (var i = 0; i < squadron.Length; ++i)
		{
			SquadronClass squad = squadron[i];
			if (squad.destroy)
				for (var j = 0; j < squad.plane.Length; ++j)
				{
					GameObject candidate = squad.plane[j];
					if (candidate != null)
					{
						var dist = Vector3.SqrMagnitude(playerPos - candidate.transform.position);
						if (dist < minSqrDist)
						{
							minSqrDist = dist;
							mostClose = candidate;
						}
					}
				}
		}
		
		return mostClose;
	}
	
	public virtual void Update()
	{
		if (missionEnded)
			return;
		
		// UpdateTime may start EndMission or AbortMission. Both set missionEnded before their
		// first yield, and StartCoroutine runs them up to that point, so this second check sees
		// the change.
		UpdateTime();
		if (missionEnded)
			return;
		
		//check Player defeat
		if (missionType == MissionType.Protect)
		{
			// A lost ally ends the frame's checks, so no second end starts with it.
			if (PlanesToProtect() == 0)
			{
				defeatReason = DefeatReason.AllyDestroyed;
				StartCoroutine(AbortMission());
				return;
			}
		}
		
		// Strictly below zero, so a plane at exactly 0 HP does not abort the mission.
		if (pPlayerAirplane.HP < 0)
		{
			defeatReason = DefeatReason.Killed;
			StartCoroutine(AbortMission());	
			return;
		}
		
		// Squadrons get Idle every frame while the mission runs.
		for (var i = 0; i < squadron.Length; ++i)
		{
			squadron[i].Idle();
		}
		
		// Only None, Coop, Bombard and Scout have a victory check here. Any other special type
		// ends only through defeat or an Eliminate timeout.
		if(specialMissionType == SpecialMissionType.None)
		{
			if(PlanesToDestroy() == 0)
				StartCoroutine(EndMission());
		}
		else if(specialMissionType == SpecialMissionType.Coop)
		{
			if(PlanesToDestroy() == 0)
				StartCoroutine(EndMission());
		}
		else if(specialMissionType == SpecialMissionType.Bombard)
		{
			if(bombTriggerManager.IsCompleted())
				StartCoroutine(EndMission());
		}
		else if(specialMissionType == SpecialMissionType.Scout)
		{
			if(scoutManager.IsCompleted())
				StartCoroutine(EndMission());
		}
	}
	
	public virtual void UpdateTime()
	{
		// Eliminate example: time 60 and startTargetCount 5. When time reaches 0 with 2 targets
		// left, 5 > 2 wins. With all 5 left, the mission aborts with TimeOut.
		if (missionType == MissionType.Eliminate)
		{
			time -= Time.deltaTime;
			
			if (time <= 0)
			{
				if (startTargetCount > PlanesToDestroy())
					StartCoroutine(EndMission());	
				else{
					defeatReason = DefeatReason.TimeOut;
					StartCoroutine(AbortMission());
				}			
			}
		}
		else if(specialMissionType == SpecialMissionType.Scout)
		{
			// For Scout, the clock running out only records TimeOut. Nothing here aborts the
			// mission.
			time -= Time.deltaTime;
			if(time <= 0)
				defeatReason = DefeatReason.TimeOut;
		}else
			time += Time.deltaTime;
	}
	
	/// <summary>
	/// Missions at PlayerPrefs index 3 and 19 use their own rules. Elsewhere, Destroy and Protect
	/// earn a star for each threshold time has not passed, so starTimes {60, 90, 120} with time 75
	/// gives 2. Eliminate earns one for each threshold the remaining time still meets.
	/// </summary>
	public virtual void CalculateStars()
	{
		var missionIndex = PlayerPrefs.GetInt("MissionIndex", 0);
		if (missionIndex == 3)
		{
			var hpPercent = MissionBomber.instance.GetHPPercent();
			
			if (hpPercent >= 0.8f)
				stars = 3;
			else if (hpPercent >= 0.5f)
				stars = 2;
			else if (hpPercent >= 0.3f)
				stars = 1;
			else
				stars = 0;
		}
		else if (missionIndex == 19 ) //last mission
		{
			var partsLeft = MissionZeppelin.instance.GetPartsLeft(); 
			// For example, 3 parts left gives 2 stars, and 0 parts clamps to 0 before the floor
			// below.
			stars  = Mathf.Max(partsLeft - 1,  0);
		}
		else
		{
			switch (missionType)
			{
				case MissionType.Destroy:
				case MissionType.Protect:
					stars = 0;
					for (var i = 0; i < 3; ++i)
					{
						if (time <= starTimes[i])
							stars += 1;
					}
					break;
				
				case MissionType.Eliminate:
					stars = 0;
					for (var i = 0; i < 3; ++i)
					{
						if (time >= starTimes[i])
							stars += 1;
					}
					break;
				
			}
		}
		
		// Every outcome earns at least one star.
		stars = Mathf.Max(stars, 1);
		
		Debug.Log("Stars: " + stars);
	}
	
	/// <summary>
	/// In 3D mode it fades and loads the hangar scene with no wait. Otherwise it waits 0.4 s,
	/// pauses the game and shows the failed screen, or the survival end screen for Survival.
	/// </summary>
	public virtual IEnumerator AbortMission()
	{
		missionEnded = true;
		
		if(Settings.mode3D)
		{
			((FadeInOut)gameObject.GetComponent(typeof(FadeInOut))).FadeOut(1.1f);
			StartCoroutine(SceneLoader.Load("hangar", 1));
		}
		else
		{
			yield return new WaitForSeconds(0.4f);
			Settings.pause = true;
			DisplayScreen(specialMissionType == SpecialMissionType.Survival ? ScreenType.MissionSurvivalEnd : ScreenType.MissionFailed);
		}
	}
	
	public virtual IEnumerator EndMission()
	{
		// timeScale is reset to 1 because WaitForSeconds uses scaled time, so the 4 s delay below
		// really lasts 4 s.
		Time.timeScale = 1;
		missionEnded = true;
		
		// Stars are calculated before Settings.EndMission and before any screen appears.
		CalculateStars();
		
		Settings.EndMission();
		
		if(Settings.mode3D)
		{
			yield return new WaitForSeconds(4);
			((FadeInOut)gameObject.GetComponent(typeof(FadeInOut))).FadeOut(1.1f);
			StartCoroutine(SceneLoader.Load("hangar", 1f));
		}
		else
		{
			yield return new WaitForSeconds(4);
			Settings.pause = true;
			DisplayScreen(ScreenType.MissionComplete);
		}
	}
	
	/// <summary>
	/// Records the prefab's world pose, reparents it under the active GUI root, then applies those
	/// values as local ones. The prefab's own position therefore becomes its offset inside the GUI.
	/// </summary>
	public virtual void DisplayEndScreen(GameObject screen)
	{
		Vector3 pos = screen.transform.position;
		Quaternion rot = screen.transform.rotation;
		Vector3 scale = screen.transform.localScale;
		
		Transform gui2dTransform = GetGUI2D().transform;
		
		screen.transform.parent = gui2dTransform;
		screen.transform.localPosition = pos;
		screen.transform.localRotation = rot;
		screen.transform.localScale = scale;
	}	
	
	public virtual void DisplayScreen(ScreenType type)
	{
		
		// Only one quick message exists at a time. End screens are not stored in quickMessage, so
		// this never removes them.
		if (quickMessage != null)
			Destroy(quickMessage);
		
		QuickMessageWindow messageWindow = null;
		
		switch (type)
		{
			case ScreenType.MissionComplete:
				GlobalAudio.instance.Play(SOUND_ID.MISSION_COMPLETE);
				DisplayEndScreen((GameObject)Instantiate(Resources.Load("MissionCompleteScreen")));
				HideIconsGUI();
				break;
			case ScreenType.MissionFailed:
				GlobalAudio.instance.Play(SOUND_ID.MISSION_FAILED);
				DisplayEndScreen((GameObject)Instantiate(Resources.Load("MissionFailedScreen")));
				HideIconsGUI();
				break;
			case ScreenType.MissionSurvivalEnd:
				DisplayEndScreen((GameObject)Instantiate(Resources.Load("MissionSurvivalEndScreen")));
				HideIconsGUI();
				break;			
			case ScreenType.MissionObjectives:
				quickMessage = (GameObject)Instantiate(Resources.Load("QuickMessage"));
				DisplayEndScreen(quickMessage);
				
				messageWindow = (QuickMessageWindow)quickMessage.GetComponent(typeof(QuickMessageWindow));
				var objectives = LevelConfig.GetObjectives();
				messageWindow.SetText(LevelConfig.RemoveEnters(objectives), 3);
				break;
			case ScreenType.AllyDown:
				quickMessage = (GameObject)Instantiate(Resources.Load("QuickMessage"));
				DisplayEndScreen(quickMessage);
				messageWindow = (QuickMessageWindow)quickMessage.GetComponent(typeof(QuickMessageWindow));
				messageWindow.SetText("Ally down!", 2);			
				break;
			case ScreenType.EnemyDown:
				quickMessage = (GameObject)Instantiate(Resources.Load("QuickMessage"));
				DisplayEndScreen(quickMessage);
				messageWindow = (QuickMessageWindow)quickMessage.GetComponent(typeof(QuickMessageWindow));
				messageWindow.SetText("Enemy down!", 2);			
				break;
			case ScreenType.NextWave:
				quickMessage = (GameObject)Instantiate(Resources.Load("QuickMessage"));
				DisplayEndScreen(quickMessage);
				messageWindow = (QuickMessageWindow)quickMessage.GetComponent(typeof(QuickMessageWindow));
				messageWindow.SetText("Next wave is comming", 2);			
				break;
			case ScreenType.Achievement:
				quickMessage = (GameObject)Instantiate(Resources.Load("QuickMessage"));
				DisplayEndScreen(quickMessage);
				messageWindow = (QuickMessageWindow)quickMessage.GetComponent(typeof(QuickMessageWindow));
				messageWindow.SetText("Trophie unlocked!", 2);			
				break;
		}
	}
	
	/// <summary>
	/// Same quick-message path as DisplayScreen, but with any text, a 2-second argument and an
	/// alert sound.
	/// </summary>
	public virtual void DisplayMessage(string msgText)
	{
		if (quickMessage != null)
			Destroy(quickMessage);
		
		QuickMessageWindow messageWindow = null;
		
		quickMessage = (GameObject)Instantiate(Resources.Load("QuickMessage"));
		DisplayEndScreen(quickMessage);
		
		messageWindow = (QuickMessageWindow)quickMessage.GetComponent(typeof(QuickMessageWindow));
		messageWindow.SetText(msgText, 2);
		
		GlobalAudio.instance.Play(SOUND_ID.ALERT_1);
	}
	
	public virtual void HideIconsGUI()
	{
		GetGUIHidable().SetActive(false);
		// Sends TurnOffFlash by message, so it needs a "Player" object and a receiver for that
		// method.
		GameObject.Find("Player").SendMessage("TurnOffFlash");
	}		
	
	/// <summary>
	/// Only looping sources are touched, and anything tagged "Music" keeps playing.
	/// </summary>
	public static void TurnAllSounds(bool on)
	{
		if (on == false)
		{
			//stop all
			loopedAudio = (AudioSource[])FindObjectsOfType(typeof(AudioSource));
			foreach (AudioSource source in loopedAudio)
			{
				if (!source.loop)
					continue;
				
				if (source.gameObject.tag == "Music")
					continue;
				
				source.Stop();
			}
		}
		else
		{
			//play all
			foreach (AudioSource source in loopedAudio)
			{
				if (!source.loop)
					continue;
				
				if (source.gameObject.tag == "Music")
					continue;					
				
				source.Play();
			}
		}
	}
	
	
	/// <summary>
	/// Unlike RemovePlane, it clears every slot that holds plane, not only the first.
	/// </summary>
	public virtual void DeletePlane(GameObject plane)
	{
		for(int i = 0; i < squadron.Length; ++i)
		{
			for(int j = 0; j < squadron[i].plane.Length; ++j)
				if(squadron[i].plane[j] == plane)
					squadron[i].plane[j] = null;
		}
	}
	
	/// <summary>
	/// Coop and Scout missions use the coop GUI. All other types use the standard GUI2D.
	/// </summary>
	public virtual bool IsCoopGUI()
	{
		bool coopMission = specialMissionType == SpecialMissionType.Coop;
		if(!coopMission)
			coopMission = specialMissionType == SpecialMissionType.Scout;
		return coopMission;
	}
	
	public virtual GameObject GetGUI2D()
	{
		if(IsCoopGUI())
			return GUI2DCoop.instance.gameObject;
		else
			return GUI2D.instance.gameObject;
	}
	
	public virtual GameObject GetGUIHidable()
	{
		if(IsCoopGUI())
			return GUI2DCoop.instance.hidable;
		else
			return GUI2D.instance.hidable;
	}
	
	public static Camera GetGUICam()
	{
		return PlanesManager.instance.GetGUI2D().camera;
	}
	
	public virtual void AddPlane (Targetable targetable)
	{
		otherPlanes.Add(targetable);
	}
	
	/// <summary>
	/// Returns false whenever the coop GUI is in use.
	/// </summary>
	public static bool CanBeCollided()
	{
		return !PlanesManager.instance.IsCoopGUI();
	}

	/// <summary>
	/// Resumes a failed mission based on defeatReason. Killed respawns the player, TimeOut adds 60
	/// s to the clock, and AllyDestroyed respawns the protect squadrons. It then clears
	/// missionEnded so Update runs again, unpauses the game, restores the GUI and restarts the
	/// music.
	/// </summary>
	[ContextMenu("RespawnPlayer")]
	public virtual void RespawnPlayer()
	{
		DefeatReason dr = defeatReason;
		if(dr == DefeatReason.Killed)
		{
			pPlayerAirplane.Respawn();
		}
		else if(dr == DefeatReason.TimeOut)
		{
			time += 60;
		}
		else if(dr == DefeatReason.AllyDestroyed)
		{
			foreach(SquadronClass squad in squadron)
				if(squad.protect)
				{
					squad.Spawn();
					squad.state = SquadronePhase.Spawned;
				}
		}
		
		missionEnded = false;
		Settings.pause = false;
		GetGUIHidable().SetActive(true);
		PlayMusic.instance.Play();
	}
}
