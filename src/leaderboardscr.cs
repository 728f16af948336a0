/*
 * A tap plays the click sound and activates the assigned leaderboard object.
 */
using UnityEngine;
using System;

[Serializable]
public class leaderboardscr : MonoBehaviour {

	public GameObject leaderboard;

	public AudioSource ac;
	public virtual void OnMouseDown () {
		ac.Play();
		leaderboard.active = true;
	}
}
