using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds a level's objects with the names the scripts match on, as the engine's scenes would.
/// The art is missing: every public Sprite, AudioClip and Material field gets a blank placeholder
/// named after the field, and a renderer starts on its script's regular sprite.
/// </summary>
public static class Level
{
	/// <summary>Registers the builder and loads the first level.</summary>
	public static void Start()
	{
		// The builder has to be set before the frame runs. LoadLevel only records the name; at the
		// frame's end the engine removes the root objects that are not kept and then calls the
		// builder with "Intro".
		Engine.LevelBuilder = Build;
		Application.LoadLevel("Intro");
		Engine.Frame();
	}

	public static void Build(string name)
	{
		// GameObject.Find sees only active objects. When GameLogic is already there, the kept
		// objects are not built again and only the level's objects follow.
		if (GameObject.Find("GameLogic") == null)
			BuildKept();

		Transform camera = Make("Main Camera", null, typeof(MoveCam)).transform;
		Make("Curtain", null, typeof(NewCurtain));
		// followCamera is set only after Make returns, so it is still unset while the script's
		// Main runs. Curtains has no component and serves only as the parent.
		Make("Curtain Open", Make("Curtains", null).transform, typeof(CurtainOpen)).GetComponent<CurtainOpen>().followCamera = camera;
		Make("Curtain Close", null, typeof(CurtainClose)).GetComponent<CurtainClose>().followCamera = camera;

		string[] ducks = { "YellowDuck", "PurpleDuck", "GreenDuck", "BlueDuck" };
		for (int i = 0; i < ducks.Length; i++)
		{
			GameObject duck = Make(ducks[i], null, typeof(DuckControl), typeof(Rigidbody2D), typeof(Collider2D));
			duck.tag = ducks[i];
			// The ducks sit one unit apart around the origin: YellowDuck at x -1.5, PurpleDuck at
			// -0.5, GreenDuck at 0.5 and BlueDuck at 1.5.
			duck.transform.position = new Vector3(i - 1.5f, 0);
			Make("Head", duck.transform, typeof(Head));
			Make("ReadyCheck", duck.transform, typeof(ReadyCheck));
			Make("Timer", duck.transform, typeof(SelfDestructTimer));
		}

		// Each button gets a child named Graphic, reachable by a path such as
		// "YellowLeft/Graphic".
		foreach (string button in new[] { "YellowLeft", "YellowRight", "PinkLeft", "PinkRight", "GreenLeft", "GreenRight", "BlueLeft", "BlueRight" })
			Make("Graphic", Make(button, null, typeof(ControlButton)).transform, typeof(ControlButtonGraphic));
		foreach (string key in new[] { "left", "right", "q", "w", "c", "v", "n", "m" })
			Make("keyb_" + key, null, typeof(ControllerKeyboardHint));
		Make("Control Hint", null, typeof(ControlHint));

		Make("Logo", null, typeof(Logo));
		Make("Screen Touch", null, typeof(ScreenTouch));
		Make("Press Start", null, typeof(Blink));
		Make("Play Accessories", null, typeof(PlayAccessories));
		foreach (string button in new[] { "1P", "2P", "3P", "4P", "Options" })
			Make("Button " + button + " TK2D", null, typeof(PlayButton));
		foreach (string button in new[] { "Back", "AltBack" })
			Make("Button " + button + " TK2D", null, typeof(BackButton));
		foreach (string button in new[] { "Sound", "Music", "AI" })
			Make("Button " + button + " TK2D", null, typeof(OptionSwitch));
		foreach (string button in new[] { "Facebook", "Twitter", "Homepage", "AppStore" })
			Make("Button " + button + " TK2D", null, typeof(Link));

		Make("Clock", null, typeof(Clock));
		Make("Comment", null, typeof(CommentText));
		Make("Counter Beep", null, typeof(CounterBeep));
		Make("Ready Go", null, typeof(ReadyGo));
		Make("FFWD", null, typeof(FFWD));
		Make("Fade", null, typeof(Fade));
		Make("Level", null, typeof(WobbleLevel), typeof(FreezeGrayscale));
		Transform intro = Make("Level Intro", null, typeof(LevelIntroContainer)).transform;
		for (int i = 1; i <= 3; i++)
			Make("Modifier" + i, intro, typeof(LevelIntroModifier));

		Transform results = Make("Results", null, typeof(Results)).transform;
		for (int i = 1; i <= 4; i++)
		{
			// The Result rows have no components, so they have no renderer. Each holds pt1 to pt10
			// and Win, reachable as "Results/Result1/pt1".
			Transform result = Make("Result" + i, results).transform;
			for (int pt = 1; pt <= 10; pt++)
				Make("pt" + pt, result, typeof(ResultBit));
			Make("Win", result, typeof(ResultWin));
		}
		foreach (string colour in new[] { "Yellow", "Pink", "Green", "Blue" })
			Make("Result Duck " + colour, null, typeof(ResultExpression));
		Make("Button Proceed TK2D", null, typeof(ProceedButton));
		Make("Button Rematch TK2D", null, typeof(ProceedButton));

		Make("Background", null, typeof(ParallaxBG));
		Make("Clouds", null, typeof(CloudScroll));
		Make("Waterfall", null, typeof(Waterfall), typeof(Rigidbody2D));
		Make("Portal White", null, typeof(Portal));
		Make("Portal Black", null, typeof(Portal));
		foreach (string side in new[] { "Up", "Down", "Left", "Right" })
			Make(side + " Trampoline", null, typeof(Trampoline), typeof(Collider2D));
		Make("Block", null, typeof(Collider2D));
	}

	/// <summary>The objects kept through loads, with GameLogic's prefabs as inactive objects.</summary>
	static void BuildKept()
	{
		GameLogic logic = Make("GameLogic", null, typeof(GameLogic)).GetComponent<GameLogic>();
		// audio is the AudioSource that Make added beside the script, and titleSong already holds
		// the placeholder clip named after its field.
		logic.audio.clip = logic.titleSong;
		Make("GameTunePlayer", null, typeof(GameTunePlayer)).GetComponent<AudioSource>().clip = new AudioClip { name = "gameTune" };

		logic.firstPoint = Prefab("FirstPoint", typeof(PointAwarded), typeof(Rigidbody2D));
		logic.secondPoint = Prefab("SecondPoint", typeof(PointAwarded), typeof(Rigidbody2D));
		logic.thirdPoint = Prefab("ThirdPoint", typeof(PointAwarded), typeof(Rigidbody2D));
		logic.fourthPoint = Prefab("FourthPoint", typeof(PointAwarded), typeof(Rigidbody2D));
		logic.yellowBit = Prefab("YellowBit", typeof(Bit), typeof(BitTwist), typeof(Rigidbody2D));
		logic.purpleBit = Prefab("PurpleBit", typeof(Bit), typeof(BitTwist), typeof(Rigidbody2D));
		logic.greenBit = Prefab("GreenBit", typeof(Bit), typeof(BitTwist), typeof(Rigidbody2D));
		logic.blueBit = Prefab("BlueBit", typeof(Bit), typeof(BitTwist), typeof(Rigidbody2D));
		logic.balloon = Prefab("Balloon", typeof(CelebrationBalloon));
	}

	/// <summary>
	/// Deactivating the object means the engine neither starts nor updates its scripts and
	/// GameObject.Find skips it. Marking it kept means loads leave it alone. Its scripts' Main has
	/// already run inside Make, and Instantiate runs Main again on each active clone.
	/// </summary>
	static GameObject Prefab(string name, params Type[] components)
	{
		GameObject prefab = Make(name, null, components);
		prefab.SetActive(false);
		UnityEngine.Object.DontDestroyOnLoad(prefab);
		return prefab;
	}

	/// <summary>An object with its components; one with a script also gets a SpriteRenderer and an AudioSource.</summary>
	static GameObject Make(string name, Transform parent, params Type[] components)
	{
		GameObject made = new GameObject(name);
		made.transform.parent = parent;
		// The renderer and AudioSource are added before the listed components, so a script's Main
		// can already reach them and the Regular sprite below has a renderer. Objects with no
		// script component get neither.
		if (components.Any(c => typeof(MonoBehaviour).IsAssignableFrom(c)))
		{
			made.AddComponent<SpriteRenderer>();
			made.AddComponent<AudioSource>();
		}
		foreach (Type type in components)
		{
			Component component = made.AddComponent(type);
			// Only public fields of exactly these three types are filled. Each one gets a fresh
			// object named after the field, so a field logoRegular gets a Sprite named
			// "logoRegular".
			foreach (FieldInfo field in type.GetFields().Where(f => f.FieldType == typeof(Sprite) || f.FieldType == typeof(AudioClip) || f.FieldType == typeof(Material)))
			{
				UnityEngine.Object art = (UnityEngine.Object)Activator.CreateInstance(field.FieldType);
				art.name = field.Name;
				field.SetValue(component, art);
				// When several fields end in Regular, the last one filled sets the sprite, in
				// component order and then field order.
				if (field.Name.EndsWith("Regular"))
					made.GetComponent<SpriteRenderer>().sprite = (Sprite)art;
			}
		}
		return made;
	}
}
