/// <summary>
/// Shared enums with no behaviour of their own; each member's integer value is its position,
/// starting at 0.
/// </summary>
public enum ConstraintAxis{X, Y, Z}

public enum ControlState{
	WaitingForFirstTouch,
	WaitingForSecondTouch,
	MovingCharacter,
	WaitingForMovement,
	ZoomingCamera,
	RotatingCamera,
	WaitingForNoFingers
}

public enum Fade{In, Out} 
public enum GameMode{Arcade, Simulator, WarHero}
public enum MissionStatus{Unlocked, Locked, ToBuy}
public enum MissionType{Destroy, Protect, Eliminate, Special}
public enum ProtectType{None, Ballon, Zeppelin, Bomber, Bombers}

public enum ScreenType{
	MissionComplete,
	MissionFailed,
	MissionSurvivalEnd,
	MissionObjectives,
	AllyDown,
	EnemyDown,
	NextWave,
	Achievement
}

public enum SpecialMissionType{
	None,
	Bombard,
	Scout,
	Coop,
	Survival
}

/// <summary>
/// NotSpawned is 0, so a field of this type holds NotSpawned until it is assigned.
/// </summary>
public enum SquadronePhase{NotSpawned, Spawned, Destroyed, Waiting}

public enum FadeState{
	FadeIn,
	Display,
	FadeOut
}

public enum DefeatReason{None, Killed, TimeOut, AllyDestroyed}

/// <summary>
/// MENU_BUTTON is 0 and MISSION_FAILED is 4; inserting a member renumbers every member after it.
/// </summary>
public enum SOUND_ID{
	MENU_BUTTON,
	ALERT_1,
	ALERT_2,
	MISSION_COMPLETE,
	MISSION_FAILED
}

/// <summary>
/// Parties of planes and targets: the player and allies are 1, enemies 2.
/// </summary>
public enum Team{None, Ally, Enemy}
