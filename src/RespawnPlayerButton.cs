/*
 * Shows the player's respawn lives from the shop and refreshes the count every frame. A click
 * plays a sound and, with no lives, opens RevivePopup under popupRoot. Otherwise it consumes a
 * life, and only if Take succeeds it removes the defeat screen and respawns the player.
 */
using UnityEngine;

[System.Serializable]
public class RespawnPlayerButton:MonoBehaviour
{
	public TextMesh reviveCountText;
	public int reviveCount;
	public Transform popupRoot;
	public GameObject defeatScreen;
	ShopManager shop;
	
	public RespawnPlayerButton() 
	{
	}
	
	public virtual void Start ()
	{
		shop = ShopManager.Instance();
		try{
			reviveCount = shop.GetQuantityFromShop(ShopManager.ShopID.RespawnLives);
		}
		catch (System.Exception e){
			Debug.LogException(e);
			Destroy(this);
		}
		reviveCountText.text = reviveCount.ToString();
	}
	
	public virtual void Update ()
	{
		reviveCount = shop.GetQuantityFromShop(ShopManager.ShopID.RespawnLives);
		reviveCountText.text = reviveCount.ToString();
	}
	
	public virtual void OnMouseDown()
	{
		GlobalAudio.instance.Play(SOUND_ID.MENU_BUTTON);
		if (reviveCount < 1)
		{
			GameObject go =  Instantiate(Resources.Load("RevivePopup")) as GameObject;
			go.transform.parent = popupRoot;
			// The popup is centred on popupRoot.
			go.transform.localPosition = Vector3.zero;
		}else
		if (ShopManager.Instance().Take(ShopManager.ShopID.RespawnLives)){
			Destroy(defeatScreen);
			PlanesManager.instance.RespawnPlayer();
		}
	}
}
