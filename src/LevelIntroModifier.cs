/*
 * Picks the label sprite for one of three modifier slots, named Modifier1–3, from the GameLogic
 * modifier flags. GetModifiers fills mod with codes 1–5, and Start maps this object's slot through
 * SetMySprite or hides it.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelIntroModifier : MonoBehaviour
{
	public  Sprite textBouncy;
	public  Sprite textClusterDuck;
	public  Sprite textFeatherWeight;
	public  Sprite textWeird;
	public  Sprite textWobbly;
	private int[] mod;
	public  Sprite textStandard;
	private int myModifier;
	private Transform trn;
	private SpriteRenderer spr;
	public virtual void Start ()
	{
		trn = transform;
		spr = (SpriteRenderer)GetComponent(typeof(SpriteRenderer));
		GetModifiers();
		// && binds before ||, so Modifier2 hides when there are fewer than 2 modifiers and
		// Modifier3 when there are fewer than 3. With no modifiers, Modifier1 shows the standard
		// label.
		if (GameLogic.thisLevelModifierCount < 2 && trn.name == "Modifier2" || GameLogic.thisLevelModifierCount < 3 && trn.name == "Modifier3") spr.renderer.enabled= false ; else if (GameLogic.thisLevelModifierCount == 0 && trn.name == "Modifier1") spr.sprite= textStandard ; else if (trn.name == "Modifier1") SetMySprite(mod[0]) ; else if (trn.name == "Modifier2") SetMySprite(mod[1]) ; else if (trn.name == "Modifier3") SetMySprite(mod[2]) ;
	}
	
	public virtual void Update ()
	{
	}
	
	public virtual void GetModifiers ()
	{
		// Each slot takes the first enabled flag, in fixed order, whose code is not already in
		// slot 0 or 1. For example, Bouncy and Wobbly on with count 2 gives mod = {1, 5}.
		for(int i = 0; i < GameLogic.thisLevelModifierCount; i++) {
			if (GameLogic.modBouncy && mod[0] != 1 && mod[1] != 1) mod[i]= 1 ; else if (GameLogic.modClusterDuck && mod[0] != 2 && mod[1] != 2) mod[i]= 2 ; else if (GameLogic.modLowGravity && mod[0] != 3 && mod[1] != 3) mod[i]= 3 ; else if (GameLogic.modDuckBlocks && mod[0] != 4 && mod[1] != 4) mod[i]= 4 ; else if (GameLogic.modWobbly && mod[0] != 5 && mod[1] != 5) mod[i]= 5 ;
		}
	}
	
	public virtual void SetMySprite (int myMod)
	{
		// Codes outside 1–5, such as an unfilled 0, hide the renderer.
		if (myMod == 1) spr.sprite= textBouncy ; else if (myMod == 2) spr.sprite= textClusterDuck ; else if (myMod == 3) spr.sprite= textFeatherWeight ; else if (myMod == 4) spr.sprite= textWeird ; else if (myMod == 5) spr.sprite= textWobbly ; else spr.renderer.enabled= false ;
	}
	
	public virtual void Main ()
	{
		mod = new int[3];
	}
	
}
