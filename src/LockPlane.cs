/*
 * On awake, if basic planes haven't been bought, planes numbered above two are shown as for sale.
 * Otherwise the object is removed unless plane no-1 is locked.
 */
using UnityEngine;

public class LockPlane : MonoBehaviour {

	public int no;
	public Material toBuyMaterial;

	public virtual void Awake () {

		if( no > 2 && !ShopManager.Instance().IsUnlocked( ShopManager.ShopID.BasicPlanes) )
		{
			Destroy( GetComponent(typeof(MaterialOffset)) );
			renderer.material = toBuyMaterial;
			transform.localScale = new Vector3( 0.35f, 0.35f, 1 );
		}else if( !UnlockPlanes.instance.IsPlaneLocked( no-1 )){
			Destroy( gameObject);
		}
	}

	public virtual void OnMouseDown () {
	}
}
