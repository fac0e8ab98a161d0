/*
 * A radio-style game mode selector in which each button holds one GameMode. pointers[i] is shown
 * only when i equals the current mode's integer value. A click stores the button's mode in
 * Settings and under "GameMode", then asks MissionManager to refresh the missions.
 */
using UnityEngine;

public class GameModeButton : MonoBehaviour 
{
  public GameMode gameMode;
  
  public GameObject[] pointers;

  void Start()
  {
     int v = PlayerPrefs.GetInt("GameMode",0);

     switch(v)
     {
	  case 0:
			Settings.gameMode = GameMode.Arcade;
			break;
      case 1:
            Settings.gameMode = GameMode.Simulator;
			break; 
	  case 2:
            Settings.gameMode = GameMode.WarHero;
			 break; 

      // A saved value outside 0..2 leaves Settings.gameMode as it already was.
      default:
			break;
     }
	  
	 GameMode v2 = Settings.gameMode;
  
	  for(int i=0;i<pointers.Length;i++)
	  {
		 pointers[i].SetActive(i==(int)v2);  
	  }
  }
	
  void OnMouseDown()
  {
    GlobalAudio.instance.Play(SOUND_ID.MENU_BUTTON);
    
    GameMode v2 = gameMode;
	  
	for(int i=0;i<pointers.Length;i++)
	{
		pointers[i].SetActive(i==(int)v2);
    }
		  
	Settings.gameMode = v2;
	PlayerPrefs.SetInt("GameMode",(int)v2);
	PlayerPrefs.Save();
	MissionManager.instance.UpdateMissions();
  }
}
