/*
 * Shows a countdown digit as GameLogic.timeLeft falls from 10 to 1. Each value shows the digit one
 * below it, so 10 shows nine and 1 shows zero, and plays one tick. currentNo holds the next value
 * expected, so each digit fires only once, on the frame when timeLeft first equals it. The sprite
 * stays hidden until timeLeft reaches 10.
 */
using System;
using UnityEngine;

[Serializable]
public class SelfDestructTimer : MonoBehaviour {
	private SpriteRenderer sr;
	private Transform trn;

	public Sprite nine;
	public Sprite eight;
	public Sprite seven;
	public Sprite six;
	public Sprite five;
	public Sprite four;
	public Sprite three;
	public Sprite two;
	public Sprite one;
	public Sprite zero;

	public AudioClip tick;

	/// <summary>
	/// Set to 0 in Start when sound is off. Because it is read only then, changing the sound option
	/// later has no effect on the ticks.
	/// </summary>
	float tickVolume = 0.33F;

	public virtual void Start()
	{
		trn = transform;
		sr = (SpriteRenderer)GetComponent(typeof(SpriteRenderer));
		sr.renderer.enabled = false;
		if (!GameLogic.optionSound) tickVolume = 0;
	}
	
	/// <summary>
	/// Counts down from 10 to 0 alongside timeLeft. At 0, no branch can match again.
	/// </summary>
	int currentNo = 10;

	public virtual void Update()
	{
		// When the parent is mirrored (x scale -1), this object mirrors itself too, so the two
		// flips cancel and the digit reads the right way round.
		if (trn.parent.localScale.x == -1) {
			var scale = trn.localScale;
			scale.x = -1;
			trn.localScale = scale;
		}
		else {
			var scale = trn.localScale;
			scale.x = 1;
			trn.localScale = scale;
		}
		if (GameLogic.timeLeft == 10) {
			if (currentNo == 10) {
				sr.renderer.enabled = true;
				sr.sprite = nine;
				GetComponent<AudioSource>().PlayOneShot(tick, tickVolume);
				currentNo--;
			}
		}
		else if (GameLogic.timeLeft == 9) {
			if (currentNo == 9) {
				sr.sprite = eight;
				GetComponent<AudioSource>().PlayOneShot(tick, tickVolume);
				currentNo--;
			}
		}
		else if (GameLogic.timeLeft == 8) {
			if (currentNo == 8) {
				sr.sprite = seven;
				GetComponent<AudioSource>().PlayOneShot(tick, tickVolume);
				currentNo--;
			}
		}
		else if (GameLogic.timeLeft == 7) {
			if (currentNo == 7) {
				sr.sprite = six;
				GetComponent<AudioSource>().PlayOneShot(tick, tickVolume);
				currentNo--;
			}
		}
		else if (GameLogic.timeLeft == 6) {
			if (currentNo == 6) {
				sr.sprite = five;
				GetComponent<AudioSource>().PlayOneShot(tick, tickVolume);
				currentNo--;
			}
		}
		else if (GameLogic.timeLeft == 5) {
			if (currentNo == 5) {
				sr.sprite = four;
				GetComponent<AudioSource>().PlayOneShot(tick, tickVolume);
				currentNo--;
			}
		}
		else if (GameLogic.timeLeft == 4) {
			if (currentNo == 4) {
				sr.sprite = three;
				GetComponent<AudioSource>().PlayOneShot(tick, tickVolume);
				currentNo--;
			}
		}
		else if (GameLogic.timeLeft == 3) {
			if (currentNo == 3) {
				sr.sprite = two;
				GetComponent<AudioSource>().PlayOneShot(tick, tickVolume);
				currentNo--;
			}
		}
		else if (GameLogic.timeLeft == 2) {
			if (currentNo == 2) {
				sr.sprite = one;
				GetComponent<AudioSource>().PlayOneShot(tick, tickVolume);
				currentNo--;
			}
		}
		else if (GameLogic.timeLeft == 1) {
			if (currentNo == 1) {
				sr.sprite = zero;
				GetComponent<AudioSource>().PlayOneShot(tick, tickVolume);
				currentNo--;
			}
		}
	}

	public virtual void Main()
	{
	}

}
