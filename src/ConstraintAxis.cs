/*
 * Serializable enum naming the three axes X, Y and Z as 0, 1 and 2.
 */
using UnityEngine;

[System.Serializable]
public enum ConstraintAxis
{
	X = 0,
	Y = 1,
	Z = 2,
}
