/*
 * On click, logs a link event to Google Analytics. Any exception from that is logged and
 * swallowed, so Application.OpenURL still opens url.
 */
using UnityEngine;


	 
public class OpenURLOnClick : MonoBehaviour 
{
	public string url;
	
	void OnMouseDown()
	{	
		
		try 
		{
			GoogleAnalyticsV3.getInstance().LogEvent("Free version", "Link", "Clicked", 1);
    		GoogleAnalyticsV3.getInstance().DispatchHits();
			
		} 
		catch (System.Exception ex) 
		{
			Debug.LogException(ex);
		}
		
		Application.OpenURL(url);
	}	
}
