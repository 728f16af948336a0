/*
 * Click handler that unpauses the game and audio, resets the car's rotation and removes the
 * Pause-tagged object.
 */
using UnityEngine;

[System.Serializable]
public class resumetotalgame : MonoBehaviour {

	public PatchesRandomizer myScript;
	
	public virtual void Start (){
			myScript = GameObject.Find("Main Camera").GetComponent(typeof(PatchesRandomizer)) as PatchesRandomizer;
		
		}

	public virtual void OnMouseDown (){
		
		myScript.isPause=false;
		AudioListener.pause = false;
	GameObject.Find("Car").transform.rotation = Quaternion.identity;
// Only one Pause-tagged object is removed per click.
Destroy(GameObject.FindGameObjectWithTag("Pause"));
		 
		 
		}
}
