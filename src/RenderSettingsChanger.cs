/*
 * Holds presets of fog colour, fog density, ambient light and an optional skybox prefab. Set
 * applies one preset to the global RenderSettings. Each call with a skybox creates a new instance
 * of it, and the index must lie inside sets.
 */
using UnityEngine;

[System.Serializable]
public class RenderSettingSet
{
	public Color fogColor;
	public float fogDensity;
	public Color ambientLight;
	public GameObject skybox;
	
	public RenderSettingSet() 
	{
	}
}

[System.Serializable]
public class RenderSettingsChanger:MonoBehaviour
{
	public RenderSettingSet[] sets;
	
	public RenderSettingsChanger() 
	{
	}
	
	public virtual void Set(int chosen)
	{
		RenderSettings.fogColor = sets[chosen].fogColor;
		RenderSettings.fogDensity = sets[chosen].fogDensity;
		RenderSettings.ambientLight = sets[chosen].ambientLight;
		if ((sets[chosen].skybox))
			Instantiate(sets[chosen].skybox);
	}
}
