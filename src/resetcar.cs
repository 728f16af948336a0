/*
 * Clicking this object resets the car's rotation to the identity orientation.
 */
using UnityEngine;

[System.Serializable]
public class resetcar : MonoBehaviour {

	
	public virtual void OnMouseDown (){
		
		GameObject.Find("Car").transform.rotation = Quaternion.identity;
		}
}
