/*
 * Clicking reloads the currently loaded scene, restarting the level.
 */
using UnityEngine;

[System.Serializable]
public class retryscript : MonoBehaviour {

	
	public virtual void  OnMouseDown (){
		Application.LoadLevel(Application.loadedLevelName);
		}
}
