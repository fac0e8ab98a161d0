/*
 * When an object tagged Player enters this trigger collider, calls the method named fun on
 * funobject with param through SendMessage.
 */
using UnityEngine;

[System.Serializable]
public class StartTrigger : MonoBehaviour
{
    public GameObject funobject;
    public string fun;
    public int param;

    public virtual void OnTriggerEnter(Collider other) {
        if(other.tag == "Player")
            funobject.SendMessage(fun, param);
    }
}
