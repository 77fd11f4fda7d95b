/*
 * Spins the object each frame by rotorRot degrees per second on each axis.
 */
using UnityEngine;

public class RotationRotor : MonoBehaviour {
	
	public float rotorRotX = 0.0f;
	public float rotorRotZ = 0.0f;
	public float rotorRotY=500f;

	void Update () {
		transform.Rotate ( new Vector3(rotorRotX, rotorRotY,rotorRotZ)*Time.deltaTime);
	}

}
