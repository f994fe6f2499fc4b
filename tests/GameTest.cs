using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene and clock, with every script's statics back at their
/// declared values, and reads what the stand-in prints.
/// </summary>
public abstract class GameTest
{
	/// <summary>Every script's static fields with their declared values, read before any test runs.</summary>
	static readonly (FieldInfo field, object value)[] declared = typeof(GameLogic).Assembly.GetTypes()
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral).Select(f => (f, f.GetValue(null))).ToArray();

	readonly StringWriter output = new StringWriter();

	protected GameTest()
	{
		Engine.Reset();
		foreach ((FieldInfo field, object value) in declared)
			field.SetValue(null, value);
		Console.SetOut(output);
	}

	/// <summary>The example's level after the intro, in the menu.</summary>
	protected static void ToMenu()
	{
		Level.Start();
		Engine.Run(4);
	}

	/// <summary>A two-player game, in the tutorial.</summary>
	protected static void ToTutorial()
	{
		ToMenu();
		Send("Button 2P TK2D", "OnPress");
		Send("Button 2P TK2D", "OnRelease");
		Engine.Run(3);
	}

	/// <summary>A running round after the tutorial, with Yellow and Purple human.</summary>
	protected static void ToRound()
	{
		ToTutorial();
		Tap("Left");
		Tap("Q");
		Tap("Jump");
		Engine.Run(4);
	}

	protected static void Tap(string button)
	{
		Engine.Press(button);
		Engine.Frame();
		Engine.Release(button);
		Engine.Frame();
	}

	/// <summary>Sends a message to an object, as a tap on it does, then runs a frame.</summary>
	protected static void Send(string path, string message)
	{
		GameObject.Find(path).SendMessage(message);
		Engine.Frame();
	}

	/// <summary>The other object's collider touches the object, then a frame runs.</summary>
	protected static void Touch(string path, string other)
	{
		GameObject.Find(path).SendMessage("OnTriggerStay2D", GameObject.Find(other).GetComponent<Collider2D>());
		Engine.Frame();
	}

	protected static T Get<T>(string path) where T : Component
	{
		return GameObject.Find(path).GetComponent<T>();
	}

	protected static string Sprite(string path)
	{
		return Get<SpriteRenderer>(path).sprite?.name;
	}

	protected static bool Shown(string path)
	{
		return Get<SpriteRenderer>(path).enabled;
	}

	protected static T[] All<T>() where T : Component
	{
		return (T[])UnityEngine.Object.FindObjectsOfType(typeof(T));
	}

	/// <summary>The lines printed since the last call.</summary>
	protected string[] Printed()
	{
		string[] lines = output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
		output.GetStringBuilder().Clear();
		return lines;
	}
}
