/*
 * Loads mission definitions from the Config/Levels XML resource into a table keyed by each level's
 * name attribute. The loading happens once, through a lazily created shared instance. Missions can
 * be looked up by name or by zero-based index, where index 0 maps to mission1. GetObjectives reads
 * the saved mission index and returns that mission's description, or a fallback line if the
 * mission is missing.
 */
using System;
using System.Xml;
using System.Collections;
using UnityEngine;

[System.Serializable]
public class LevelConfig {

	[System.NonSerialized]
	public static LevelConfig instance;
	Hashtable levels;

	public LevelConfig(){
		levels = new Hashtable();
		ReadXML();
	}

	public static LevelConfig Instance(){
		if(LevelConfig.instance == null)
			LevelConfig.instance = new LevelConfig();

		return LevelConfig.instance;
	}

	public virtual  void ReadXML(){

		XmlDocument xmlDoc = new XmlDocument(); 
		xmlDoc.XmlResolver = null;

		TextAsset textFile = Resources.Load("Config/Levels") as TextAsset;
		xmlDoc.LoadXml( textFile.text );
		XmlNodeList nodeList = xmlDoc.GetElementsByTagName("level"); 
  
		foreach (XmlNode node in nodeList) {
			// A repeated name overwrites the earlier entry.
			levels[node.Attributes["name"].Value] = new LevelConfigParam(node);  
		}

	}

	public virtual  LevelConfigParam GetLevel( int index ){
		return GetLevel( "mission" + (index+1) );
	}

	public virtual  LevelConfigParam GetLevel( string name ){
		return levels[name] as LevelConfigParam;
	}

	public static  string GetObjectives(){
		int index = PlayerPrefs.GetInt( "MissionIndex", 0);
		
		LevelConfigParam level = LevelConfig.Instance().GetLevel( index );

		if( level == null )
			return "Objectives for mission: " + index;
		return level.desc;
	}


	public static  string RemoveEnters( string text ){
		return text.Replace( '\n',' ' );
	}

}
