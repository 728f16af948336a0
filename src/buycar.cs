/*
 * Buys a shop car when its button is tapped. The button's texture name, "2" to "8", picks the car
 * and price, e.g. "5" costs 8600. If the saved "Coins" cover the price, "Car_<name>" is set to 1,
 * the price is deducted and the button is hidden; otherwise an insufficient-coins message appears.
 */
using UnityEngine;
using System;

[Serializable]
public class buycar : MonoBehaviour {

	public virtual void OnMouseDown () {
		// Only one branch can match a given name; any other texture name does nothing.
		if(guiTexture.texture.name == "2") {
			if(PlayerPrefs.GetInt("Coins") >= 1200){
				PlayerPrefs.SetInt("Car_"+guiTexture.texture.name,1);
				PlayerPrefs.SetInt("Coins",(PlayerPrefs.GetInt("Coins")-1200));
				gameObject.SetActive(false);
			}else
				insufficient();
		}
		if(guiTexture.texture.name == "3"){
			if(PlayerPrefs.GetInt("Coins") >=2300){
				PlayerPrefs.SetInt("Car_"+guiTexture.texture.name,1);
				PlayerPrefs.SetInt("Coins",(PlayerPrefs.GetInt("Coins")-2300));
				gameObject.SetActive(false);
			}else
				insufficient();
		}
		if(guiTexture.texture.name == "4"){
			if(PlayerPrefs.GetInt("Coins") >=3300){
				PlayerPrefs.SetInt("Car_"+guiTexture.texture.name,1);
				PlayerPrefs.SetInt("Coins",(PlayerPrefs.GetInt("Coins")-3300));
				gameObject.SetActive(false);
			}else
				insufficient();
		}
		if(guiTexture.texture.name == "5"){
			if(PlayerPrefs.GetInt("Coins") >=8600){
				PlayerPrefs.SetInt("Car_"+guiTexture.texture.name,1);
				PlayerPrefs.SetInt("Coins",(PlayerPrefs.GetInt("Coins")-8600));
				gameObject.SetActive(false);
			}else
				insufficient();
		}
		if(guiTexture.texture.name == "6"){
			if(PlayerPrefs.GetInt("Coins") >=12800){
				PlayerPrefs.SetInt("Car_"+guiTexture.texture.name,1);
				PlayerPrefs.SetInt("Coins",(PlayerPrefs.GetInt("Coins")-12800));
				gameObject.SetActive(false);
			}else
				insufficient();
		}
		if(guiTexture.texture.name == "7"){
			if(PlayerPrefs.GetInt("Coins") >=34900){
				PlayerPrefs.SetInt("Car_"+guiTexture.texture.name,1);
				PlayerPrefs.SetInt("Coins",(PlayerPrefs.GetInt("Coins")-34900));
				gameObject.SetActive(false);
			}else
				insufficient();
		}
		if(guiTexture.texture.name == "8"){
			if(PlayerPrefs.GetInt("Coins") >=54800){
				PlayerPrefs.SetInt("Car_"+guiTexture.texture.name,1);
				PlayerPrefs.SetInt("Coins",(PlayerPrefs.GetInt("Coins")-54800));
				gameObject.SetActive(false);
			}else
				insufficient();
		}
	}

	/// <summary>
	/// Each call spawns a fresh "insufficantcoins" prefab and destroys it after one second.
	/// </summary>
	public virtual void insufficient(){
		GameObject notEnough = Instantiate(Resources.Load("insufficantcoins"),new Vector3(0.49f,0.17f,60),new Quaternion()) as GameObject;
		Destroy(notEnough,1);
	}
}
