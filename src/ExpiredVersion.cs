/*
 * On awake, parses the date field and loads the "expired" scene once the current time is later
 * than that date.
 */
using UnityEngine;
using System;

public class ExpiredVersion : MonoBehaviour {

	public String date = "02-23-2015";

	public virtual void Awake () {
		DateTime expiredDate = new DateTime();
		// If parsing fails, expiredDate becomes DateTime.MinValue, so any current time counts as
		// later.
		DateTime.TryParse( date, out expiredDate );
		Debug.Log("DateCompare: " + DateTime.Compare( DateTime.Now, expiredDate ) );

		if( DateTime.Compare( DateTime.Now, expiredDate ) == 1 ){
			Application.LoadLevel("expired");
		}
	}
}
