/*
 * Gives the rigidbody a random spin at start, scaled by tumble.
 */
using UnityEngine;

public class RandomRotator : MonoBehaviour {

	public float tumble = 5.0f;

	void Start () {

		rigidbody.angularVelocity= Random.insideUnitSphere*tumble;
	
	}

}
