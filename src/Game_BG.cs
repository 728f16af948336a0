/*
 * Picks one clip from bgs at random on start and plays it on the attached audio source.
 */
using UnityEngine;

[System.Serializable]
public class Game_BG : MonoBehaviour
{

    public AudioClip[] bgs;

    public Game_BG()
    {}

    public virtual void Start()
    {
        audio.clip = bgs[Random.Range(0,bgs.Length)];
        audio.Play();
    }

    public virtual void Update()
    {}

    public virtual void Main()
    {}
} // class Game_BG
