/*
 * Sets the rigidbody's starting velocity to speed along its forward axis.
 */
using UnityEngine;

public class Mover : MonoBehaviour
{
	public float speed = 30.0f;

	void Start ()
	{
		rigidbody.velocity = transform.forward * speed;
	}
}
