/*
 * A tap loads the scene named "Main Menu".
 */
using UnityEngine;
using System;

[Serializable]
public class main_menu : MonoBehaviour {

	public virtual void OnMouseDown () {
		Application.LoadLevel("Main Menu");
	}
}
