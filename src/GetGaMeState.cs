/*
 * On start, copies the GameController's level into allapot and sets velocity to forward times
 * speed.
 */
using UnityEngine;

public class GetGaMeState : MonoBehaviour
{
	public float allapot;
	public float speed = -5.0f;
	public GameObject otherGameObject;
	private GameController masikScript;
	
	void Start ()
	{
		masikScript = otherGameObject.GetComponent<GameController>();
		allapot = masikScript.gameState;
		rigidbody.velocity = transform.forward * speed;
	}
}
