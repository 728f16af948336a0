/*
 * Clicking this object only writes a log message; nothing is reset.
 */
using UnityEngine;

[System.Serializable]
public class resetscr : MonoBehaviour {

	
	public virtual void  OnMouseDown (){
		
		Debug.Log("Reset car");
		}
}
