/*
 * Drives the game from text, one command and its argument per line. Commands that change input or
 * send a message run one frame afterwards. wait runs the frames for the given seconds. show and
 * look print state without advancing time. An unknown command or missing object prints a line and
 * runs no frame.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: does the engine's part with the stand-in in stubs/. It builds the level objects and
/// reads commands from standard input, one a line, until the input ends.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Level.Start();
		string line;
		while ((line = Console.ReadLine()) != null)
			if (line.Trim().Length > 0)
				Run(line.Trim());
	}

	static void Run(string line)
	{
		// Splitting only at the first space keeps object names that contain spaces whole. "send
		// OnPress Button 2P TK2D" gives the verb send and the rest "OnPress Button 2P TK2D", which
		// is split again into the message and the target.
		string[] words = line.Split(' ', 2);
		string rest = words.Length > 1 ? words[1] : "";
		switch (words[0])
		{
			case "wait":
				// InvariantCulture parses "0.5" the same in every locale, and that runs 30 frames.
				// The return skips the extra frame at the end; a word that is not a number throws.
				Engine.Run(float.Parse(rest, CultureInfo.InvariantCulture));
				return;
			case "press":
				Engine.Press(rest);
				break;
			case "release":
				Engine.Release(rest);
				break;
			case "send":
				string[] message = rest.Split(' ', 2);
				GameObject target = Find(message.Length > 1 ? message[1] : "");
				if (target == null)
					return;
				target.SendMessage(message[0]);
				break;
			case "touch":
				// "touch YellowDuck > Block" sends YellowDuck the message with Block's collider.
				// The object named first receives it.
				string[] sides = rest.Split(" > ");
				GameObject touched = Find(sides[0]);
				GameObject other = sides.Length > 1 ? Find(sides[1]) : null;
				if (touched == null || other == null)
					return;
				touched.SendMessage("OnTriggerStay2D", other.GetComponent<Collider2D>());
				break;
			case "show":
				Console.WriteLine(Show());
				return;
			case "look":
				GameObject seen = Find(rest);
				if (seen != null)
					Console.WriteLine(Look(seen));
				return;
			default:
				Console.WriteLine("unknown command: " + line);
				return;
		}
		// One frame after each input command lets the scripts react. A release shows through
		// GetButtonUp only during this frame, because the frame clears released buttons at its
		// end.
		Engine.Frame();
	}

	static GameObject Find(string name)
	{
		GameObject found = GameObject.Find(name);
		if (found == null)
			Console.WriteLine("no object: " + name);
		return found;
	}

	static string Show()
	{
		// Prints one line of key=value pairs, with the alive flags as 1 or 0, for example
		// alive=1,1,0,1.
		return string.Join(" ",
			"state=" + GameLogic.currentState,
			"level=" + Application.loadedLevelName,
			"hold=" + GameLogic.hold,
			"firstRound=" + GameLogic.firstRound,
			"timeLeft=" + GameLogic.timeLeft,
			"humans=" + GameLogic.humanPlayers,
			"ready=" + GameLogic.playersReady,
			"alive=" + string.Join(",", new[] { GameLogic.playerOneAlive, GameLogic.playerTwoAlive, GameLogic.playerThreeAlive, GameLogic.playerFourAlive }.Select(a => a ? 1 : 0)),
			"points=" + string.Join(",", GameLogic.playerOnePoints, GameLogic.playerTwoPoints, GameLogic.playerThreePoints, GameLogic.playerFourPoints),
			"kills1=" + string.Join(",", GameLogic.playerOneKills),
			"kills2=" + string.Join(",", GameLogic.playerTwoKills),
			"kills3=" + string.Join(",", GameLogic.playerThreeKills),
			"kills4=" + string.Join(",", GameLogic.playerFourKills),
			"firstKilled=" + GameLogic.firstKilled, "firstKiller=" + GameLogic.firstKiller,
			"secondKilled=" + GameLogic.secondKilled, "secondKiller=" + GameLogic.secondKiller,
			"thirdKilled=" + GameLogic.thirdKilled, "thirdKiller=" + GameLogic.thirdKiller,
			"fourthKilled=" + GameLogic.fourthKilled, "fourthKiller=" + GameLogic.fourthKiller,
			"winner=" + GameLogic.winner,
			"celebration=" + GameLogic.celebration,
			"modifiers=" + GameLogic.thisLevelModifierCount,
			"wobbly=" + GameLogic.modWobbly, "blocks=" + GameLogic.modDuckBlocks, "cluster=" + GameLogic.modClusterDuck,
			"sound=" + GameLogic.optionSound, "music=" + GameLogic.optionMusic, "ai=" + GameLogic.optionAI,
			"timeScale=" + Number(Time.timeScale));
	}

	static string Look(GameObject seen)
	{
		Transform t = seen.transform;
		string line = seen.name + " pos=" + Number(t.position.x) + "," + Number(t.position.y)
			+ " scale=" + Number(t.localScale.x) + "," + Number(t.localScale.y)
			+ " angle=" + Number(t.rotation.eulerAngles.z);
		SpriteRenderer sr = seen.GetComponent<SpriteRenderer>();
		if (sr != null)
			line += " sprite=" + sr.sprite?.name + " shown=" + sr.enabled + " alpha=" + Number(sr.color.a) + " order=" + sr.sortingOrder + " material=" + sr.material?.name;
		Rigidbody2D body = seen.GetComponent<Rigidbody2D>();
		if (body != null)
			line += " velocity=" + Number(body.velocity.x) + "," + Number(body.velocity.y);
		return line;
	}

	static string Number(float value)
	{
		// Prints at most three decimals and no trailing zeros: 2.5899999 prints 2.59 and 1 prints
		// 1.
		return value.ToString("0.###", CultureInfo.InvariantCulture);
	}
}
