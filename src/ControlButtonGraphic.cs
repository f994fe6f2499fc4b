/*
 * Draws one control button's graphic, with player and side read from its parent's name. During the
 * first round it toggles a blink flag and shows the pressed, blinking or regular sprite.
 * Afterwards it hides the graphic for AI-controlled players and shows only pressed or regular.
 * When hideControls is set it bounces the scale up and then down, and hides the graphic at the
 * bottom.
 */
using UnityEngine;

[System.Serializable]
public class ControlButtonGraphic : MonoBehaviour{

	private SpriteRenderer spr;
	private Transform trn;
	
	public Sprite spriteRegular;
	public Sprite spritePressed;
	public Sprite spriteBlinking;
	
	private int blinkCounter = 15;
	private int blinkSwitch = 30;
	private bool blink;
	
	private bool bounceUp = true;
	private float bounceMax = 1.1f;
	private float bounceMin = 0.5f;
	private float bounceSpeed = 0.05f;
	
	private float myScale = 1f;

	//============================================================//
		
	public void Start(){
	
		trn = transform;
		spr = (SpriteRenderer)GetComponent(typeof(SpriteRenderer));
		
		// Nothing in this class turns the renderer back on, so a graphic started outside state 5
		// stays hidden.
		if(GameLogic.currentState!=5) spr.renderer.enabled = false;

	}
	
	//============================================================//

	public void Update(){
		
		if(GameLogic.firstRound){
			
			// blinkCounter starts at 15, so the first toggle comes after 16 frames and later ones
			// every 31 frames (0 to 30, then reset).
			if(blinkCounter < blinkSwitch) blinkCounter ++;
			else{
				blinkCounter = 0;
				blink = !blink;
			}
			
		}
		
		else if((trn.parent.name=="YellowLeft" || trn.parent.name=="YellowRight") && GameLogic.playerOneAI || 
				(trn.parent.name=="PinkLeft" || trn.parent.name=="PinkRight") && GameLogic.playerTwoAI || 
				(trn.parent.name=="GreenLeft" || trn.parent.name=="GreenRight") && GameLogic.playerThreeAI || 
				(trn.parent.name=="BlueLeft" || trn.parent.name=="BlueRight") && GameLogic.playerFourAI){
				spr.renderer.enabled = false;
				
			}
		
		if(trn.parent.name=="YellowLeft" && GameLogic.p1Left ||
		   trn.parent.name=="YellowRight" && GameLogic.p1Right ||
		   trn.parent.name=="PinkLeft" && GameLogic.p2Left ||
		   trn.parent.name=="PinkRight" && GameLogic.p2Right ||
		   trn.parent.name=="GreenLeft" && GameLogic.p3Left ||
		   trn.parent.name=="GreenRight" && GameLogic.p3Right ||
		   trn.parent.name=="BlueLeft" && GameLogic.p4Left ||
		   trn.parent.name=="BlueRight" && GameLogic.p4Right) spr.sprite = spritePressed;
		
		else if(!GameLogic.firstRound) spr.sprite = spriteRegular;
		
		else if(blink) spr.sprite = spriteBlinking;
		
		else spr.sprite = spriteRegular;
		
		if(GameLogic.hideControls){
			
			if(bounceUp){

				// From a scale of 1, rising 0.05 per frame, it peaks at about 1.1 and then falls
				// 0.1 per frame. The renderer is turned off once the scale is at or below about
				// 0.5, and scaling stops there.
				if(myScale < bounceMax){
					myScale += bounceSpeed; 
				}
				else bounceUp = false;
			}
			else{
				if(myScale > bounceMin){
					myScale -= (bounceSpeed*2);
				}
				else{
					spr.renderer.enabled = false;
				}
			}
			
			// x and y get the same value, so the graphic scales evenly and z is left alone.
			Vector3 scale = trn.localScale;
			scale.x = myScale;
			trn.localScale = scale;
			scale = trn.localScale;
			scale.y = myScale;
			trn.localScale = scale;

			
		}
		
	}
			
}
