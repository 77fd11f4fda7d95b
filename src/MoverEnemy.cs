/*
 * Gives an enemy a starting velocity from a random speed in the current level's ENEMY_SPEED_RANGE,
 * read through the tagged GameController.
 */
using UnityEngine;

public class MoverEnemy : MonoBehaviour
{
	public float speedReal = -5.0f;
	
    private GameController gameController;
	private int gameLevel;

	
	void Start ()
	{
		GameObject gameControllerObj = GameObject.FindWithTag("GameController");
        if ( gameControllerObj != null )
		{
        	gameController = gameControllerObj.GetComponent<GameController>();
        }
		if ( gameControllerObj == null )
		{
			Debug.Log("nem talalja a GameController scriptet");
		}

		// ENEMY_SPEED_RANGE is indexed by level, like the other per-level tables.
		gameLevel = gameController.gameState;
		
		speedReal = UnityEngine.Random.Range(Constants.ENEMY_SPEED_RANGE[gameLevel, 0], Constants.ENEMY_SPEED_RANGE[gameLevel, 1]);
		
		// The speed is negated, so a positive value moves the object backward along forward.
		rigidbody.velocity = transform.forward * -speedReal;
	}
}
