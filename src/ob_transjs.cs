/*
 * Moves an obstacle toward the car each frame by the runner's trsnsspeed and, when it collides
 * with "Car", costs one power bar; both stop while paused.
 */
using UnityEngine;
using System;

[Serializable]
public class ob_transjs : MonoBehaviour {
	
	public PatchesRandomizer myScript;
	public int threhold = 10;
	// Use this for initialization
	public virtual void Start () {
		myScript = GameObject.Find("Main Camera").GetComponent(typeof(PatchesRandomizer)) as PatchesRandomizer;
	}
	
	public virtual void OnCollisionEnter(Collision hit) {
		if(!myScript.isPause) {
			if (hit.gameObject.name == "Car") {
				myScript.touchedObstacle();
			}
			
		}
	}
	public virtual void Update () {
		if (!myScript.isPause) {
			// The step is per frame, not per second: 0.4 at 60 frames per second moves 24 units a
			// second.
			transform.position = new Vector3 (transform.position.x, transform.position.y, transform.position.z - myScript.trsnsspeed);
		}
	}

}
