/*
 * Gameplay rules that differ by Settings.gameMode, read on every call, so a mode change takes
 * effect at once. Arcade gives a 0.3 throttle floor, full HP recovery, prediction, and no falling
 * or part colliders; every other mode reverses each of these.
 */
using UnityEngine;

public class GameModeSettings : MonoBehaviour {

    public const float simulatorDmgMultiplier = 2f;
    public const float warheroEnemyHPMultiplier = 2f;
    public const float warheroEnemyDmgMultiplier = 2f;

    public static float GetThrottleMinSpeed()
    {
        return Settings.gameMode != GameMode.Arcade ? 0 : 0.3f;
    }
    
    public static bool CanFallDown()
    {
        return Settings.gameMode != GameMode.Arcade;
    }
    
    public static float GetHPRecoveryRate()
    {
        if(Settings.gameMode == GameMode.Arcade)
            return 1;
        else
            return 0.5f;
    }
    
    /// <summary>
    /// Simulator doubles every hit. WarHero doubles a hit when the target or the missile is party
    /// 2. Any other mode cancels hits between equal parties: dmg 10 with parties 1 and 1 gives 0,
    /// while parties 1 and 2 give 10.
    /// </summary>
    public static float HitByMode(float dmg, int partyTarget, int partyMissile)
    {
        if (Settings.gameMode == GameMode.Simulator)
        {
            return dmg * 2;
        }
        else if (Settings.gameMode == GameMode.WarHero)
        {
            if (partyTarget == 2 || partyMissile == 2)
                return dmg * 2;
            else
                return dmg;
        }
        else
        { 
          if (partyTarget == partyMissile) return 0;
        }
        return dmg;
    }

    public static bool DoPartsHaveColliders()
    {
        return Settings.gameMode != GameMode.Arcade;
    }

    public static bool IsPredictionOn()
    {
        return (Settings.gameMode == GameMode.Arcade);
    }
}
