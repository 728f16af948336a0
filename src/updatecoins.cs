using UnityEngine;
using System;

[Serializable]
public class updatecoins : MonoBehaviour {

	public GUIText coins_Text;

	// Use this for initialization
	public virtual void Start () {
		coins_Text.text = ""+PlayerPrefs.GetInt("Coins");
	}
	
	// Update is called once per frame
	public virtual void Update () {
		coins_Text.text = ""+PlayerPrefs.GetInt("Coins");
	}
}
