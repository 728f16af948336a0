/*
 * Spawns a short-lived Sparks effect at the car's position whenever the car enters this trigger.
 */
using UnityEngine;

[System.Serializable]
public class testing : MonoBehaviour {
	
	public virtual void Start (){}

	public virtual void OnTriggerEnter ( Collider other  ){
		if (other.gameObject.name == "Car"){
			GameObject g = (GameObject)GameObject.Instantiate(Resources.Load("Sparks"), other.gameObject.transform.position, new Quaternion());
			// Removed after 0.2 seconds.
			Destroy(g, 0.2f);
						
			}
		
	
		}

	public virtual void Update (){}
}
