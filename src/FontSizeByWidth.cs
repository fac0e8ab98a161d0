/*
 * At start, sets the Text font size from a curve sampled at the screen width, truncated to an
 * integer.
 */
using UnityEngine;
using UnityEngine.UI;

public class FontSizeByWidth : MonoBehaviour {

	public AnimationCurve fontSizeByWidth;

	public virtual void Start () {
		((Text)GetComponent(typeof(Text))).fontSize = (int)fontSizeByWidth.Evaluate( Screen.width );
	}
}
