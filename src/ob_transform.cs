using UnityEngine;
using System;

[Serializable]
public class ob_transform : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {

	}
}
