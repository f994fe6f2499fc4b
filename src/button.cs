/*
 * Five values, Options then P1 to P4, numbered 0 to 4 by default.
 */
using System;
using UnityEngine;

[Serializable]
public enum button {
	Options,
	P1,
	P2,
	P3,
	P4,
}
