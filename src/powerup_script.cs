/*
 * Refills the car's power on trigger contact, then removes the pickup.
 */
using UnityEngine;

[System.Serializable]
public class powerup_script : MonoBehaviour {

	public PatchesRandomizer myScript;

	public virtual void Start () {
		myScript = GameObject.Find("Main Camera").GetComponent(typeof(PatchesRandomizer)) as PatchesRandomizer;
	
	}

	public virtual void OnTriggerEnter ( Collider other  ){
		// Matched by name: only an object named Car triggers it.
		if (other.gameObject.name == "Car"){
			myScript.powerfull();
			Destroy(gameObject);
			
			}
		
		
		}
}
