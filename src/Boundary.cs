/*
 * Serializable x and z limits with default values, editable in the Inspector.
 */
using UnityEngine;
using System;

[Serializable]
public class Boundary 
{
	public float xMin = -3.2f, xMax = 3.2f, zMin = -2.0f, zMax = 5.0f;
}
