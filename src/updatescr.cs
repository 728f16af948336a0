/*
 * Shows the saved coin count on this object's text, refreshed every frame.
 */
using UnityEngine;

[System.Serializable]
public class updatescr : MonoBehaviour {


	public virtual void Start (){}

	public virtual void Update (){
		guiText.text = (PlayerPrefs.GetInt("Coins"))+string.Empty;
		}
}
