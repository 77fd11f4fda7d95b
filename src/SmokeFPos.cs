/*
 * Moves this object along Z to a position from a constants table indexed by the GameController's
 * scoreGameOver.
 */
using UnityEngine;

public class SmokeFPos : MonoBehaviour {

	public float smokeZ = 0.0f;

	GameController gameController;

	void Start () {
		GameObject gameControllerObject=GameObject.FindWithTag("GameController");
		
		if(gameControllerObject!=null){
			gameController=gameControllerObject.GetComponent<GameController>();
		}
		if(gameControllerObject==null){
			Debug.Log("nem talalja a GameController scriptet");
		}
	
	}
	public void SmokeZPosSet () {
		// X and Y are reset to zero each call; only Z comes from the table.
		transform.position = new Vector3 (0.0f, 0.0f, Constants.SMOKEF_POS_Z[gameController.scoreGameOver]);
	}

}
