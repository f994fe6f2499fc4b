/*
 * Survives scene loads and plays its audio source while the game-tune flag and the music option
 * are both on, stopping it otherwise.
 */
using System;
using UnityEngine;

[Serializable]
public class GameTunePlayer : MonoBehaviour
{
	private bool gameTunePlaying;
	public virtual void Start ()
	{
		UnityEngine.Object.DontDestroyOnLoad(gameObject);
	}
	
	public virtual void Update ()
	{
		if (GameLogic.playGameTune && GameLogic.optionMusic) {
			// The flag keeps Play from restarting the tune on every frame.
			if (!gameTunePlaying) {
				audio.Play();
				gameTunePlaying= true;
			}
		} else {
			audio.Stop();
			gameTunePlaying= false;
		}
	}
	
	public virtual void Main ()
	{
	}
	
}
