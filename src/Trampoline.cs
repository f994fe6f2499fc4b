/*
 * Pushes any collider other than "Block" that stays inside its trigger. It zeroes the collider's
 * vertical speed, then adds a force chosen by this object's name: up 600, down 400, right 500 or
 * left 500. The sprite switches to sprLaunched, and Update counts readyTimer up by 0.1 per frame
 * until it reaches 1 (about 10 frames), then restores sprReady. The ready flag only drives the
 * sprite and is not checked before launching.
 */
using System;
using UnityEngine;

[Serializable]
public class Trampoline : MonoBehaviour {
	private SpriteRenderer sr;
	private Transform trn;

	public AudioClip sfxBounce;

	public Sprite sprReady;
	public Sprite sprLaunched;

	private bool ready = true;
	private float readyTimer;
	private float readySpeed = 0.1F;

	public virtual void Start()
	{
		sr = (SpriteRenderer)GetComponent(typeof(SpriteRenderer));
		trn = transform;
	}

	public virtual void Update()
	{
		if (!ready) {
			if (readyTimer < 1) readyTimer += readySpeed;
			else {
				sr.sprite = sprReady;
				ready = true;
			}
		}
	}

	public virtual void OnTriggerStay2D(Collider2D other)
	{
		// OnTriggerStay2D fires on each physics step of overlap, so the force is applied
		// repeatedly while the object stays inside.
		if (other.name != "Block") {
			var velocity = other.rigidbody2D.velocity;
			velocity.y = 0;
			other.rigidbody2D.velocity = velocity;
			if (trn.name == "Up Trampoline") other.rigidbody2D.AddForce(Vector2.up * 600);
			else if (trn.name == "Down Trampoline") other.rigidbody2D.AddForce(Vector2.up * -400);
			else if (trn.name == "Right Trampoline") other.rigidbody2D.AddForce(Vector2.right * 500);
			else if (trn.name == "Left Trampoline") other.rigidbody2D.AddForce(Vector2.right * -500);
			// The bounce sound plays only in state 5, when not frozen and with sound on. The
			// launch itself happens in every state.
			if (GameLogic.currentState == 5 && !GameLogic.freeze && GameLogic.optionSound) GetComponent<AudioSource>().PlayOneShot(sfxBounce, 1.0F);
			sr.sprite = sprLaunched;
			ready = false;
			readyTimer = 0;
		}
	}

	public virtual void Main()
	{
	}

}
