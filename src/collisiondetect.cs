/*
 * Goes on a pickup: when an object named "Car" enters its trigger, it has the PatchesRandomizer on
 * "Main Camera" play the coin sound and count a coin, then destroys itself.
 */
using UnityEngine;
using System;

[Serializable]
public class collisiondetect : MonoBehaviour {
 public AudioSource ac;
public PatchesRandomizer myScript;
	// Use this for initialization
	public virtual void Start () {
		myScript = GameObject.Find("Main Camera").GetComponent(typeof(PatchesRandomizer)) as PatchesRandomizer;
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}
	public virtual void OnTriggerEnter(Collider other){
		if(other.gameObject.name == "Car"){
			myScript.playCoinSound();
			Destroy(gameObject);
		}
	}
}
