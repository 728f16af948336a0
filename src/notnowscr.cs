using UnityEngine;
using System;

[Serializable]
public class notnowscr : MonoBehaviour {

	public virtual void OnMouseDown () {
			
		Destroy (GameObject.FindGameObjectWithTag("fb"));
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
	}
}
