/*
 * Holds one mission's name and description, read from the name and desc attributes of an XML level
 * node.
 */
using System;
using System.Xml;
using UnityEngine;

[System.Serializable]
public class LevelConfigParam {
	

	public string name;
	public string desc;

	public  LevelConfigParam( XmlNode node  ){
		desc = "Learn to play!";
		name = "mission1";

		name =  node.Attributes["name"].Value; 
		desc =  node.Attributes["desc"].Value; 
	}
}
