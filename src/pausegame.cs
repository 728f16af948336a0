/*
 * A tap pauses the run: isPause stops PatchesRandomizer.Update and obstacle movement, all audio is
 * paused, and the "Pause_Screen" prefab is spawned at the origin.
 */
using UnityEngine;
using System;

[Serializable]
public class pausegame : MonoBehaviour {

	public PatchesRandomizer myScript;
	public AudioSource ac;
	// Use this for initialization
	public virtual void Start () {
		myScript = GameObject.Find("Main Camera").GetComponent(typeof(PatchesRandomizer)) as PatchesRandomizer;	
	}
	public virtual void OnMouseDown () {
		myScript.isPause = true;
		AudioListener.pause = true;
		Instantiate(Resources.Load("Pause_Screen"),new Vector3(0,0,0),new Quaternion());
		
	}
}
