/*
 * Animates the end-of-mission XP bar. Start awards XP and calls SetXP, which fixes the XP range of
 * the old level. Update then advances progress by Time.deltaTime/increasingTime, and SetProgress
 * scales the bar to the interpolated XP's fraction of that range. When the bar fills, the label
 * switches to the new level and the bar is replaced by particles.
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class LevelProgressBar : MonoBehaviour
{
	public TextMesh levelLabel;
	public Transform levelBar;
	public float increasingTime = 1;

	int oldLevel = 1;
	int newLevel = 2;
	int difference = 1000;
	int startXP;
	int endXP = 1000;
	
	float progress;
	public int oldXP_;
	public int newXP_ = 1000;
	
	private float progressValue;

	public GameObject particles;
	
	public virtual void Update()
	{
		progress += Time.deltaTime / increasingTime;
		SetProgress();
	}
	
	public virtual void Start()
	{
		// EndMission has already moved MissionIndex on to the next mission.
		var index = PlayerPrefs.GetInt("MissionIndex",Settings.DemoMission + 1) - 1;
		var stars = PlanesManager.stars;
		
		// Survival awards XP as one star, with the kill count used as the index.
		if(PlanesManager.instance.specialMissionType == SpecialMissionType.Survival)
		{
			stars = 1;
			index = PlanesManager.instance.planesKilled;
		}
		var oldXP = ProgressManager.AddXP(index,stars);
		SetXP(oldXP, ProgressManager.GetXP());
	}
	
	public virtual void SetXP(int oldXP,int newXP)
	{
		progress = 0;
		oldXP_ = oldXP;
		newXP_ = newXP;
		oldLevel = ProgressManager.GetLevelByXP(oldXP);
		newLevel = ProgressManager.GetLevelByXP(newXP);
		
		// The range runs from the XP where the old level starts to the XP where it ends.
		startXP = ProgressManager.GetXPByLevel(oldLevel-1);
		endXP = ProgressManager.GetXPByLevel(oldLevel);
		difference = endXP - startXP;
		
		SetProgress();		
		
		levelLabel.text = "Level " + oldLevel;
	}

	public virtual void SetProgress()
	{
		// Once the value reaches 1 the bar stops updating, so particles spawn only once. If newXP
		// stays below endXP, the bar stops short of full and never spawns them.
		if(progressValue < 1)
		{
			// Example: startXP 1000, endXP 3000, oldXP 1500, newXP 2500 and progress 0.5 give Lerp
			// 2000, so (2000-1000)/2000 = 0.5. Mathf.Lerp clamps progress above 1.
			progressValue = (Mathf.Lerp((float)oldXP_,(float)newXP_,progress) - startXP)/difference;
			Vector3 scale;
			if(progressValue >= 1)
			{
				float x_;
				scale = levelBar.localScale;
				float x = scale.x = x_ = 1;
				levelBar.localScale = scale;
				SpawnParticle();
			}else{
				float x_;
				scale = levelBar.localScale;
				float x = scale.x = x_ = progressValue;
				levelBar.localScale = scale;
			}
		}
	}
	
	public virtual void SpawnParticle ()
	{
		levelLabel.text = "Level " + newLevel;
		particles.SetActive(true);
		( (GameObject)levelBar.gameObject ).SetActive(false);
	}
}
