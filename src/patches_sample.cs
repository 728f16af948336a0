/*
 * Lays each assigned prefab once at z 0, 40, 80 and so on at start, with no scrolling, scoring or
 * cleanup.
 */
using UnityEngine;
using System;

[Serializable]
public class patches_sample : MonoBehaviour {
	
	public GameObject[] patchesPrefabs;
	public patches_sample () {
		
	}
	
	// Use this for initialization
	public virtual void Start ()
	{
		instantiateStartPatch ();
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		
	}
	private void instantiateStartPatch ()
	{
		
		for (int i = 0; i < patchesPrefabs.Length; i++) {
			Instantiate (
				patchesPrefabs [i],
				new Vector3 (0, 0, i * 40),
				new Quaternion ()
				);
		}
		
		
	}
}
