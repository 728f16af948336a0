/*
 * Checks at start which of locations two to six are unlocked in saved preferences.
 */
using UnityEngine;

[System.Serializable]
public class updatetracks : MonoBehaviour {

	public GameObject track2;
	public GameObject track3;
	public GameObject track4;
	public GameObject track5;
	public GameObject track6;

	public virtual void Start (){

				// GetInt returns zero for a key never saved, so only a stored 1 counts as
				// unlocked.
				if (PlayerPrefs.GetInt("Location_2") == 1)
			{
					}

				if (PlayerPrefs.GetInt("Location_3") == 1)
			{
					}

				if (PlayerPrefs.GetInt("Location_4") == 1)
			{
					}

				if (PlayerPrefs.GetInt("Location_5") == 1)
			{
					}

				if (PlayerPrefs.GetInt("Location_6") == 1)
			{
					}
		

		}

	public virtual void Update (){
		
		}
}
