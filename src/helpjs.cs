/*
 * A tap pauses the run: isPause stops PatchesRandomizer.Update and obstacle movement, all audio is
 * paused, and the "Tutorial" prefab is shown.
 */
using UnityEngine;
using System;

[Serializable]
public class helpjs : MonoBehaviour {

	public PatchesRandomizer myScript;
	public AudioSource ac;
	// Use this for initialization
	public virtual void Start () {
		myScript =  GameObject.Find("Main Camera").GetComponent(typeof(PatchesRandomizer)) as PatchesRandomizer;	
	}
	
	public virtual void OnMouseDown () {
		myScript.isPause = true;
		AudioListener.pause = true;
		Instantiate(Resources.Load("Tutorial"),new Vector3(0.48f,0.499f,60),new Quaternion());

	}
}
