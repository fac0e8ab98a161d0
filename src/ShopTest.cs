/*
 * On start, calls ShopManager.Instance() and discards its result.
 */
using UnityEngine;

[System.Serializable]
public class ShopTest : MonoBehaviour {

	public void Start() {
		ShopManager.Instance();
	}

}
