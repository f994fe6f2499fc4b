/*
 * Eight values numbered 0 to 7 in declaration order, so Intro is 0, Game is 5 and Win is 7.
 */
using System;
using UnityEngine;

[Serializable]
public enum state {
	Intro,
	Attract,
	Menu,
	Options,
	Tutorial,
	Game,
	Results,
	Win,
}
