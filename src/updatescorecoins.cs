/*
 * Shows saved coins and best score; coins refresh every frame, best score only at start.
 */
using UnityEngine;

[System.Serializable]
public class updatescorecoins : MonoBehaviour {

	public GUIText score_Text;
	public GUIText coins_Text;


	public virtual void Start (){
	coins_Text.text = (PlayerPrefs.GetInt("Coins"))+string.Empty;
		// Unsaved keys read as zero.
		score_Text.text = (PlayerPrefs.GetInt("Best Score"))+string.Empty;
		}

	public virtual void Update (){
				coins_Text.text = (PlayerPrefs.GetInt("Coins"))+string.Empty;
		}
}
