/*
 * Gives the car a full tank when it enters this pickup's trigger, then removes the pickup.
 */
using UnityEngine;

[System.Serializable]
public class petrolupscript : MonoBehaviour {

	public PatchesRandomizer myScript;

	public virtual void Start () {
		// The randomizer is found through the object named exactly Main Camera.
		myScript = GameObject.Find("Main Camera").GetComponent(typeof(PatchesRandomizer)) as PatchesRandomizer;
	
	}

	public virtual void OnTriggerEnter ( Collider other  ){
		if (other.gameObject.name == "Car"){
			myScript.fuelfull();
			Destroy(gameObject);
						
			}
		
	
		}
}
