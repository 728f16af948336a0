/*
 * Drives one clickable location tile on a menu, where the tile's GUITexture name decides what a
 * click does. Start runs first and swaps a locked '_buy' texture for its unlocked one when the
 * matching Location_N flag in PlayerPrefs is 1, so OnMouseDown later sees the unlocked name. A
 * click on an unlocked name plays the click sound and loads a scene. A click on a '_buy' name
 * either deducts the price from Coins in PlayerPrefs, stores the unlock flag and loads a scene, or
 * calls insufficient to show a short warning. Coins and the Location_N flags are shared with other
 * scenes through PlayerPrefs.
 */
using UnityEngine;

[System.Serializable]
public class OpenTrack : MonoBehaviour
{

    /*In this script we are checking whether buy texture is assigned the particular Menu item
     * Then they check if the player has the desired score
     */
     
    public AudioSource ClickSound;

    public OpenTrack()
    {}

    public virtual void Start()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so a location that was never bought
        // keeps its '_buy' texture.
        if (PlayerPrefs.GetInt("Location_2") == 1 && guiTexture.texture.name == "2_china_buy")
        {
            guiTexture.texture = (Texture)Resources.Load("2_china");
        } // if
        if (PlayerPrefs.GetInt("Location_3") == 1 && guiTexture.texture.name == "3_uk _buy")
        {
            guiTexture.texture = (Texture)Resources.Load("3_uk");
        } // if
        if (PlayerPrefs.GetInt("Location_4") == 1 && guiTexture.texture.name == "4_france_buy")
        {
            guiTexture.texture = (Texture)Resources.Load("4_france");
        } // if
        if (PlayerPrefs.GetInt("Location_5") == 1 && guiTexture.texture.name == "5_usa_buy")
        {
            guiTexture.texture = (Texture)Resources.Load("5_usa");
        } // if
        if (PlayerPrefs.GetInt("Location_6") == 1 && guiTexture.texture.name == "6_uae_buy")
        {
            guiTexture.texture = (Texture)Resources.Load("6_uae");
        } // if

    }

    public virtual void OnMouseDown()
    {
        // Each test is a separate if, not else-if, so every branch is checked against the current
        // texture name; a purchase never changes the texture, so at most one branch runs per
        // click.
        if (guiTexture.texture.name == "1_india")
        {
            ClickSound.Play();
            Application.LoadLevel("Mumbai");
        } // if
        if (guiTexture.texture.name == "2_china_buy")
        {
            ClickSound.Play();
            // Example: with 2500 coins the check passes, Location_2 becomes 1 and Coins drops to
            // 200; with 2299 coins only the warning appears and nothing is stored.
            if (PlayerPrefs.GetInt("Coins") >= 2300)
            {
                // Start reads this flag the next time the menu loads and shows the unlocked
                // texture.
                PlayerPrefs.SetInt("Location_2",1);
                PlayerPrefs.SetInt("Coins",PlayerPrefs.GetInt("Coins") - 2300);
                Application.LoadLevel("China");
                gameObject.SetActive(false);
            }
            else
{
                insufficient();
            }
        } // if
        if (guiTexture.texture.name == "2_china")
        {
            ClickSound.Play();
            Application.LoadLevel("China");
        } // if
        // Every unlocked location other than India loads the scene named China.
        if (guiTexture.texture.name == "3_uk")
        {
            ClickSound.Play();
            Application.LoadLevel("China");
        } // if
        if (guiTexture.texture.name == "4_france")
        {
            ClickSound.Play();
            Application.LoadLevel("China");
        } // if
        if (guiTexture.texture.name == "5_usa")
        {
            ClickSound.Play();
            Application.LoadLevel("China");
        } // if
        if (guiTexture.texture.name == "6_uae")
        {
            ClickSound.Play();
            Application.LoadLevel("China");
        } // if
        if (guiTexture.texture.name == "3_uk _buy")
        {
            ClickSound.Play();
            // The later purchases follow the China pattern with their own prices: 22000, 47100,
            // 56900 and 63000 coins.
            if (PlayerPrefs.GetInt("Coins") >= 22000)
            {
                PlayerPrefs.SetInt("Location_3",1);
                PlayerPrefs.SetInt("Coins",PlayerPrefs.GetInt("Coins") - 22000);
                Application.LoadLevel("China");
                gameObject.SetActive(false);
            }
            else
{
                insufficient();
            }
        } // if
        if (guiTexture.texture.name == "4_france_buy")
        {
            ClickSound.Play();
            if (PlayerPrefs.GetInt("Coins") >= 47100)
            {
                PlayerPrefs.SetInt("Location_4",1);
                PlayerPrefs.SetInt("Coins",PlayerPrefs.GetInt("Coins") - 47100);
                
                Application.LoadLevel("China");
                gameObject.SetActive(false);
            }
            else
{
                insufficient();
            }
        } // if
        if (guiTexture.texture.name == "5_usa_buy")
        {
            ClickSound.Play();
            if (PlayerPrefs.GetInt("Coins") >= 56900)
            {
                PlayerPrefs.SetInt("Location_5",1);
                PlayerPrefs.SetInt("Coins",PlayerPrefs.GetInt("Coins") - 56900);
                
                Application.LoadLevel("China");
                gameObject.SetActive(false);
            }
            else
{
                insufficient();
            }
        } // if
        if (guiTexture.texture.name == "6_uae_buy")
        {
            ClickSound.Play();
            if (PlayerPrefs.GetInt("Coins") >= 63000)
            {
                PlayerPrefs.SetInt("Location_6",1);
                PlayerPrefs.SetInt("Coins",PlayerPrefs.GetInt("Coins") - 63000);
                Application.LoadLevel("China");
                gameObject.SetActive(false);
            }
            else
{
                insufficient();
            }
        } // if
    }

    /// <summary>
    /// Spawns the insufficantcoins prefab from Resources at a fixed position with an all-zero
    /// quaternion, and Destroy with a delay of 1 removes it after one second.
    /// </summary>
    public virtual void insufficient()
    {
        GameObject g = (GameObject)Instantiate(Resources.Load("insufficantcoins"),new Vector3(0.5F, 0.36F, 650),new Quaternion());
        Destroy(g, 1);
    }

    public virtual void Main()
    {}
} // class OpenTrack
