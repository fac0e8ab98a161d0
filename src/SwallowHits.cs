/*
 * Provides empty Hit and HitByPlayer handlers, so calls to them on this object do nothing.
 */
using UnityEngine;

[System.Serializable]
public class SwallowHits : MonoBehaviour
{
    public virtual void HitByPlayer(Missile missile) { }
    public virtual void Hit(Missile missile) { }
}
