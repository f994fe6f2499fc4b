/*
 * Controls one player's duck on each physics step, with all shared state held in static GameLogic
 * fields. Start sets the player slot from the object's tag. Each step wraps the duck around the
 * screen edges, picks a sprite and reads that slot's left/right press flags, which ARS fills when
 * the slot is AI-driven. A fresh press gives a small hop, and a held press adds thrust that fades
 * over time. The step then tilts the duck and writes its position back to GameLogic, and OnDestroy
 * records where the duck died.
 */
using System;
using UnityEngine;
 
[System.Serializable]
public class DuckControl : MonoBehaviour
{
	 SpriteRenderer sr;
	 Transform t;
	 Rigidbody2D rb;
	 /// <summary>
	 /// Player slot 1 to 4, taken from the tag. It selects the per-player GameLogic fields and,
	 /// minus one, indexes the position arrays.
	 /// </summary>
	 int pNo;
	 bool facingRight = true;
	 float jumpImpulse = 18f;
	 float directionalImpulse = 3.5f;
	 /// <summary>
	 /// Held thrust is scaled by the fade values, which drop by these amounts each held step and
	 /// return to 1 when the hold ends. Vertical thrust uses the square, so it goes 1, 0.81, 0.64
	 /// and so on.
	 /// </summary>
	 float forceFadeY = 0.1f;
	 float currentFadeY = 1f;
	 float forceFadeX = 0.075f;
	 float currentFadeX = 1f;
	 /// <summary>
	 /// On a new press, vertical speed moves this far toward zero: falling at -5 becomes -2.75, and
	 /// anything within ±2.25 becomes 0.
	 /// </summary>
	 float velocityResetThreshold = 2.25f;
	string bLeft;
	string bRight;
	 bool pressingLeft;
	 bool pressingRight;
	 /// <summary>
	 /// Stays true until a press has used its hop, and becomes true again only on release, so each
	 /// press hops once.
	 /// </summary>
	 bool newLeftPress = true;
	 bool newRightPress = true;
	 bool stunned;
	//Sprites
	public Sprite duckRegular;
	public Sprite duckUp;
	public Sprite duckDown;
	public Sprite duckJumpStart;
	public Sprite duckBlock1;
	public Sprite duckBlock2;
	public Sprite duckSleeping;
	//SFX
	public AudioClip sfxJump;
	public AudioClip sfxFart1;
	public AudioClip sfxFart2;
	//AI
	 bool AI;
	 bool jumpStart;
	 float jumpStartTimer;
	 float jumpStartIncrement = 0.1f;
	 float jumpStartLimit = .5f;
	 float duckAngle;
	 /// <summary>
	 /// While one side is held, the angle is set to ±2.5 and eased by 0.5 in the same step, so the
	 /// duck shows 2. After release it goes 1.5, 1, 0.5, then 0.
	 /// </summary>
	 float duckAngleMax = 2.5f;
	 float duckAngleResetSpeed = .5f;
	 /// <summary>
	 /// AItimeElapsed rises 0.15 per call and a decision needs at least 1, so the AI decides on
	 /// every eighth call. Each decision that changes nothing raises AIanxietyLevel by AIanxiety,
	 /// which makes the next change more likely.
	 /// </summary>
	 float AIactionRate = .15f;
	 float AItimeElapsed;
	 float AIanxiety = 0.05f;
	 float AIanxietyLevel;
	 bool AILeft;
	 bool AIRight;
	 bool AIChecked;
	
	//START
	public virtual void Start()
	{
		t = transform;
		sr = GetComponent<SpriteRenderer>();
		rb = GetComponent<Rigidbody2D>();
		if (gameObject.tag == "YellowDuck") pNo = 1;
		else if (gameObject.tag == "PurpleDuck") pNo = 2;
		else if (gameObject.tag == "GreenDuck") pNo = 3;
		else if (gameObject.tag == "BlueDuck") pNo = 4;
	}

	//SETAI
	public virtual void SetAI()
	{
		// Runs once, since AIChecked blocks repeats. It only ever turns AI on, either from the
		// slot's flag or from screenShotMode.
		if (pNo == 1)
		{
			if (GameLogic.playerOneAI || GameLogic.screenShotMode) AI = true;
		}
		else if (pNo == 2)
		{
			if (GameLogic.playerTwoAI || GameLogic.screenShotMode) AI = true;
		}
		else if (pNo == 3)
		{
			if (GameLogic.playerThreeAI || GameLogic.screenShotMode) AI = true;
		}
		else if (pNo == 4)
		{
			if (GameLogic.playerFourAI || GameLogic.screenShotMode) AI = true;
		}
		AIChecked = true;
	}

	//FIXED UPDATE
	public virtual void FixedUpdate()
	{
		// AI is chosen on the first step after the first round ends.
		if (!GameLogic.firstRound && !AIChecked) SetAI();
		// Destroy takes effect after this step, so the rest of the method still runs and OnDestroy
		// then records the death.
		if (GameLogic.currentState == 5 && GameLogic.timeLeft == 0) Destroy(t.gameObject);

		Vector3 pos;
		// Leaving past ±2.2 vertically moves the duck to the opposite edge.
		if (t.position.y < -2.2f)
		{
			pos = t.position;
			pos.y = 2.2f;
			t.position = pos;
		}
		if (t.position.y > 2.2f)
		{
			pos = t.position;
			pos.y = -2.2f;
			t.position = pos;
		}
		// Leaving sideways places the duck at ±2.59, just inside the far edge so it does not wrap
		// straight back. The left exit also lifts it 2 units and the right exit drops it 2, and
		// both push it on in the direction of travel.
		if (t.position.x < -2.6f)
		{
			GetComponent<Rigidbody2D>().AddForce(new Vector2(-1, 0) * 150);
			pos = t.position;
			pos.x = 2.59f;
			t.position = pos;
			pos = t.position;
			pos.y = t.position.y + 2f;
			t.position = pos;
		}
		if (t.position.x > 2.6f)
		{
			GetComponent<Rigidbody2D>().AddForce(new Vector2(1, 0) * 150);
			pos = t.position;
			pos.x = -2.59f;
			t.position = pos;
			pos = t.position;
			pos.y = t.position.y - 2f;
			t.position = pos;
		}

		// Sprite priority runs: the hop pose, then sleeping/awake during the first round, then
		// up/down from vertical speed beyond ±0.75. A stun set below overrides all of these.
		if (jumpStart)
		{
			sr.sprite = duckJumpStart;
			jumpStartTimer += jumpStartIncrement;
			if (jumpStartTimer > jumpStartLimit) jumpStart = false;
		}
		else if (GameLogic.firstRound)
		{
			if ((pNo == 1 && !GameLogic.playerOneReady) || (pNo == 2 && !GameLogic.playerTwoReady) || (pNo == 3 && !GameLogic.playerThreeReady) || (pNo == 4 && !GameLogic.playerFourReady))
				sr.sprite = duckSleeping;
			else
				sr.sprite = duckRegular;
		}
		else if (rb.velocity.y < -0.75f) sr.sprite = duckDown;
		else if (rb.velocity.y > 0.75f) sr.sprite = duckUp;
		else sr.sprite = duckRegular;

		// While frozen, stunned keeps its last value.
		if (!GameLogic.freeze)
		{
			if (pNo == 1)
			{
				if (GameLogic.playerOneStunned)
				{
					sr.sprite = duckJumpStart;
					stunned = true;
				}
				else if (!GameLogic.freeze) stunned = false;
			}
			else if (pNo == 2)
			{
				if (GameLogic.playerTwoStunned)
				{
					sr.sprite = duckJumpStart;
					stunned = true;
				}
				else if (!GameLogic.freeze) stunned = false;
			}
			else if (pNo == 3)
			{
				if (GameLogic.playerThreeStunned)
				{
					sr.sprite = duckJumpStart;
					stunned = true;
				}
				else if (!GameLogic.freeze) stunned = false;
			}
			else if (pNo == 4)
			{
				if (GameLogic.playerFourStunned)
				{
					sr.sprite = duckJumpStart;
					stunned = true;
				}
				else if (!GameLogic.freeze) stunned = false;
			}
		}

		if (GameLogic.firstRound)
		{
			// Each ready duck bounces once, because the Bounced flag in GameLogic blocks repeats.
			if (pNo == 1 && GameLogic.playerOneReady && !GameLogic.playerOneReadyBounced)
			{
				ReadyBounce();
				GameLogic.playerOneReadyBounced = true;
			}
			else if (pNo == 2 && GameLogic.playerTwoReady && !GameLogic.playerTwoReadyBounced)
			{
				ReadyBounce();
				GameLogic.playerTwoReadyBounced = true;
			}
			else if (pNo == 3 && GameLogic.playerThreeReady && !GameLogic.playerThreeReadyBounced)
			{
				ReadyBounce();
				GameLogic.playerThreeReadyBounced = true;
			}
			else if (pNo == 4 && GameLogic.playerFourReady && !GameLogic.playerFourReadyBounced)
			{
				ReadyBounce();
				GameLogic.playerFourReadyBounced = true;
			}
		}

		if (!GameLogic.hold && !GameLogic.freeze)
		{
			// The AI writes this slot's press flags just before they are read on the same step.
			if (AI) ARS();

			if ((pNo == 1 && GameLogic.p1Left) || (pNo == 2 && GameLogic.p2Left) || (pNo == 3 && GameLogic.p3Left) || (pNo == 4 && GameLogic.p4Left))
				pressingLeft = true;
			else
			{
				pressingLeft = false;
				newLeftPress = true;
			}
			if ((pNo == 1 && GameLogic.p1Right) || (pNo == 2 && GameLogic.p2Right) || (pNo == 3 && GameLogic.p3Right) || (pNo == 4 && GameLogic.p4Right))
				pressingRight = true;
			else
			{
				pressingRight = false;
				newRightPress = true;
			}

			Vector2 vel;
			Vector3 scale;
			// If both sides are newly pressed in one step, both hops run and the left one sets the
			// final facing.
			if (pressingRight && newRightPress && !stunned)
			{
				// The jump sound plays only in states 5 or 6 and not while ending.
				if (GameLogic.currentState == 5 || GameLogic.currentState == 6)
				{
					if (!GameLogic.ending) JumpSound();
				}
				vel = rb.velocity;
				if (vel.y > velocityResetThreshold) vel.y = rb.velocity.y - velocityResetThreshold;
				else if (vel.y < -velocityResetThreshold) vel.y = rb.velocity.y + velocityResetThreshold;
				else vel.y = 0;
				rb.velocity = vel;
				// Hop force is small: 6 up and about 1.17 sideways.
				rb.AddForce(new Vector2(0, 1) * jumpImpulse / 3);
				rb.AddForce(new Vector2(1, 0) * directionalImpulse / 3);
				jumpStart = true;
				jumpStartTimer = 0;
				scale = t.localScale;
				scale.x = Mathf.Abs(t.localScale.x);
				t.localScale = scale;
				facingRight = true;
				newRightPress = false;
			}
			if (pressingLeft && newLeftPress && !stunned)
			{
				if (GameLogic.currentState == 5 || GameLogic.currentState == 6)
				{
					if (!GameLogic.ending) JumpSound();
				}
				vel = rb.velocity;
				if (vel.y > velocityResetThreshold) vel.y = rb.velocity.y - velocityResetThreshold;
				else if (vel.y < -velocityResetThreshold) vel.y = rb.velocity.y + velocityResetThreshold;
				else vel.y = 0;
				rb.velocity = vel;
				rb.AddForce(new Vector2(0, 1) * jumpImpulse / 3);
				rb.AddForce(new Vector2(-1, 0) * directionalImpulse / 3);
				jumpStart = true;
				jumpStartTimer = 0;
				scale = t.localScale;
				scale.x = -Mathf.Abs(t.localScale.x);
				t.localScale = scale;
				facingRight = false;
				newLeftPress = false;
			}

			// Thrust needs exactly one side held and no stun. Holding against the facing first
			// turns the duck on that step without thrust. After a hop, facing already matches, so
			// thrust starts at once: 54 up and 17.5 sideways, then 43.74 and about 16.19.
			if (pressingRight && !pressingLeft && !stunned)
			{
				if (facingRight)
				{
					if (currentFadeY > 0)
					{
						rb.AddForce(new Vector2(0, 1) * jumpImpulse * 3 * currentFadeY * currentFadeY);
						currentFadeY -= forceFadeY;
					}
					if (currentFadeX > 0)
					{
						rb.AddForce(new Vector2(1, 0) * directionalImpulse * 5 * currentFadeX);
						currentFadeX -= forceFadeX;
					}
				}
				else
				{
					scale = t.localScale;
					scale.x = Mathf.Abs(t.localScale.x);
					t.localScale = scale;
					facingRight = true;
				}
			}
			else if (pressingLeft && !pressingRight && !stunned)
			{
				if (facingRight)
				{
					scale = t.localScale;
					scale.x = -Mathf.Abs(t.localScale.x);
					t.localScale = scale;
					facingRight = false;
				}
				else
				{
					if (currentFadeY > 0)
					{
						rb.AddForce(new Vector2(0, 1) * jumpImpulse * 3 * currentFadeY * currentFadeY);
						currentFadeY -= forceFadeY;
					}
					if (currentFadeX > 0)
					{
						rb.AddForce(new Vector2(-1, 0) * directionalImpulse * 5 * currentFadeX);
						currentFadeX -= forceFadeX;
					}
				}
			}
			else
			{
				// Fades reset on release, when both sides are held, or when stunned.
				currentFadeY = 1f;
				currentFadeX = 1f;
			}
		}

		if (pressingLeft && !pressingRight && !GameLogic.freeze) duckAngle = duckAngleMax;
		if (pressingRight && !pressingLeft && !GameLogic.freeze) duckAngle = -duckAngleMax;
		if (duckAngle > duckAngleResetSpeed) duckAngle -= duckAngleResetSpeed;
		else if (duckAngle < -duckAngleResetSpeed) duckAngle += duckAngleResetSpeed;
		else duckAngle = 0;
		if (!GameLogic.freeze) t.rotation = Quaternion.Euler(new Vector3(0, 0, duckAngle));

		// Publishes the position for other scripts; each slot owns index pNo - 1.
		GameLogic.playerPositionX[pNo - 1] = t.position.x;
		GameLogic.playerPositionY[pNo - 1] = t.position.y;
	}

	//JUMPSOUND
	public virtual void JumpSound()
	{
		// Plays at volume 0.4, and only if sound is enabled.
		if (GameLogic.optionSound) GetComponent<AudioSource>().PlayOneShot(sfxJump, 0.4f);
	}

	//READYBOUNCE
	public virtual void ReadyBounce()
	{
		JumpSound();
		// An upward push of 90.
		rb.AddForce(new Vector2(0, 1) * jumpImpulse * 5);
	}

	//ONDESTROY
	public virtual void OnDestroy()
	{
		// Skipped during hold. Otherwise it sets MoveCam.smash, records the death position and
		// marks the slot dead.
		if (!GameLogic.hold)
		{
			MoveCam.smash = true;
			if (pNo == 1)
			{
				GameLogic.playerOneDeathX = t.position.x;
				GameLogic.playerOneDeathY = t.position.y;
				GameLogic.playerOneAlive = false;
			}
			else if (pNo == 2)
			{
				GameLogic.playerTwoDeathX = t.position.x;
				GameLogic.playerTwoDeathY = t.position.y;
				GameLogic.playerTwoAlive = false;
			}
			else if (pNo == 3)
			{
				GameLogic.playerThreeDeathX = t.position.x;
				GameLogic.playerThreeDeathY = t.position.y;
				GameLogic.playerThreeAlive = false;
			}
			else if (pNo == 4)
			{
				GameLogic.playerFourDeathX = t.position.x;
				GameLogic.playerFourDeathY = t.position.y;
				GameLogic.playerFourAlive = false;
			}
		}
	}

	//ARS
	public virtual void ARS()
	{
		if (AItimeElapsed < 1f)
		{
			AItimeElapsed += AIactionRate;
		}
		else
		{
			float chance = UnityEngine.Random.Range(0f, 1f);
			if (AIRight || AILeft)
			{
				// While moving, the chance to stop is 0.2 plus anxiety, and stopping resets
				// anxiety.
				if (chance < 0.2f + AIanxietyLevel)
				{
					AIRight = false;
					AILeft = false;
					AIanxietyLevel = 0;
				}
				else AIanxietyLevel += AIanxiety;
			}
			else if (chance < 0.5f + AIanxietyLevel)
			{
				// This biases the AI toward the centre. At x = 2 the draw spans -0.2 to 0.8, so
				// the duck goes left 70% of the time; at x = -2 it goes left 30% of the time.
				float direction = UnityEngine.Random.Range(0f, 1f) - t.position.x / 10;
				if (direction < 0.5f) AILeft = true;
				else AIRight = true;
			}
			else AIanxietyLevel += AIanxiety;
			AItimeElapsed = 0;
		}

		// During the first round the AI's choices are not written to the press flags.
		if (!GameLogic.firstRound)
		{
			if (pNo == 1)
			{
				GameLogic.p1Left = AILeft;
				GameLogic.p1Right = AIRight;
			}
			else if (pNo == 2)
			{
				GameLogic.p2Left = AILeft;
				GameLogic.p2Right = AIRight;
			}
			else if (pNo == 3)
			{
				GameLogic.p3Left = AILeft;
				GameLogic.p3Right = AIRight;
			}
			else if (pNo == 4)
			{
				GameLogic.p4Left = AILeft;
				GameLogic.p4Right = AIRight;
			}
		}
	}
	
}
