using System;
using UnityEngine;
[System.Serializable]
public class closetutorial : MonoBehaviour {
	public PatchesRandomizer myScript;
	public virtual void Start() {
		// Cached once at start so OnMouseDown can clear the pause flag without searching again.
		myScript = GameObject.Find("Main Camera").GetComponent(typeof(PatchesRandomizer)) as PatchesRandomizer;
	}
	/// <summary>
	/// A click on this object's collider resumes play: the pause flag and audio are cleared, the
	/// car's rotation is reset, and the Pause-tagged object is destroyed.
	/// </summary>
	public virtual void OnMouseDown() {
		myScript.isPause = false;
		AudioListener.pause = false;
		GameObject.Find("Car").transform.rotation = Quaternion.identity;
		UnityEngine.Object.Destroy(GameObject.FindGameObjectWithTag("Pause"));
	}
	public virtual void Main() {
	}
}
