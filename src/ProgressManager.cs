/*
 * Static helpers that persist per-mission stars, the best survival score and experience in
 * PlayerPrefs, plus formulas that convert between experience and level.
 */
using UnityEngine;

[System.Serializable]
public class ProgressManager:MonoBehaviour
{
	public ProgressManager() 
	{
	}
	
	public static void SetStars(int level, int stars, GameMode gameMode)
	{
		// A first result is always stored; after that only a higher star count replaces it.
		if (!IsMissionCompleted(level, gameMode) || stars > GetStars(level, gameMode)){
			PlayerPrefs.SetInt("star_" + GetKeyByMode(gameMode) + level, stars);
			PlayerPrefs.Save();
		}
	}
	
	public static int GetStars(int level, GameMode gameMode)
	{
		return PlayerPrefs.GetInt("star_" + GetKeyByMode(gameMode) + level, 0);
	}
	
	public static bool IsMissionCompleted(int level, GameMode gameMode)
	{
		return PlayerPrefs.HasKey("star_" + GetKeyByMode(gameMode) + level);
	}
	
	public static string GetKeyByMode(GameMode gameMode)
	{
		// The caller prefixes "star_" again, so Arcade level 3 is stored as "star_star_a_3".
		string name = "star_";
		GameMode mode = gameMode;
		if (mode == GameMode.Arcade) 
			name = name + "a_";
		else if (mode == GameMode.Simulator)
			name = name + "s_";				
		else
		if (mode == GameMode.WarHero)
			name = name + "w_";				
		return name;
	}
	
	public static void SetSurvivalScore(int count)
	{
		// Only a new best is stored, and no Save call follows here.
		if (count > GetSurvivalScore())
			PlayerPrefs.SetInt("SurvivalScore", count);
	}
	
	public static int GetSurvivalScore()
	{
		return PlayerPrefs.GetInt("SurvivalScore", 0);
	}
	
	public static int AddXP(int mission, int stars)
	{
		int prevXP = PlayerPrefs.GetInt("Experience", 0);
		int newValue = prevXP + CalculateXP(mission, stars);
		PlayerPrefs.SetInt("Experience", newValue);
		PlayerPrefs.Save();
		// Returns the total from before the gain, so callers can show the increase.
		return prevXP;
	}
	
	public static int GetXP()
	{
		return PlayerPrefs.GetInt("Experience", 0);
	}
	
	public static int CalculateXP(int mission, int stars)
	{
		// The upper bound is exclusive: mission 2 with 3 stars yields between 2000 × 3 and 2999 ×
		// 3.
		return Random.Range(mission * 1000, (mission + 1) * 1000) * stars;
	}
	
	public static int GetLevelByXP(int xp)
	{
		// xp is divided as an integer first, so anything under 1000 gives level 1.
		return (int)(Mathf.Pow(xp / 1000, 0.6666667f) + 1);
	}
	
	public static int GetXPByLevel(int level)
	{
		// Level 4 needs 4^1.5 × 1000 = 8000 xp.
		return (int)(Mathf.Pow(level, 1.5f) * 1000);
	}
}
