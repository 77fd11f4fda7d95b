/*
 * Places the camera at one of the fixed states in Constants (position, Euler angles, field of
 * view) and sets the player's vezerlesIrany to match. Start picks state 0, or a random state when
 * gameController.gameState is above 1. Each "c" press then steps to the next state, wrapping to 0
 * after CAMERA_MAX_STATES.
 */
using System;
using UnityEngine;

public class CameraTransform : MonoBehaviour {
  private int counter = 0;
	private float camTX, camTY, camTZ;
	private float camRX, camRY, camRZ;

  private GameController gameController;
  private PlayerController playerController;
	void Start () {
    //A araink vezerloje
    GameObject gameControllerObject = GameObject.FindWithTag ("GameController");
    if (gameControllerObject != null){
      gameController = gameControllerObject.GetComponent<GameController>();
    }
    if (gameControllerObject == null){
      Debug.Log("nem talalja a GameController scriptet");
    }

    //Az araink vezerloje
    GameObject PlayerObject = GameObject.FindWithTag ("Apache");
    if (PlayerObject != null){
      playerController = PlayerObject.GetComponent<PlayerController>();
    }
    if (PlayerObject == null){
      Debug.Log("nem talalja a PlayerController scriptet");
    }

    //A start menu utan mindig random kamera
    if (gameController.gameState > 1) {
      // Random.Range with ints excludes the upper bound, so this yields states 1 through 7 and
      // never state 0.
      counter = UnityEngine.Random.Range (1, Constants.CAMERA_MAX_STATES + 1);
    }
    else
      counter = 0;

		SetCameraState(counter);
	}


	void Update() {
	  if (Input.GetKeyDown("c")) {
			counter++;
			if (counter > Constants.CAMERA_MAX_STATES)
				counter = 0;
			SetCameraState(counter);
		}
	}

	/// <summary>
	/// The parameter shadows the counter field, so the clamp below changes only the local copy. For
	/// example, state 4 gives vezerlesIrany 4 and a field of view of 50.
	/// </summary>
	public void SetCameraState(int counter) {
    if(counter > Constants.CAMERA_MAX_STATES)
        counter = 0;

    //Vezerlesi irany beallitasa a counter szerint
    playerController.vezerlesIrany = Constants.VEZERLES_IRANY[counter];

		camTX = Constants.CAMERA_TRS[0, counter, 0];
		camTY = Constants.CAMERA_TRS[0, counter, 1];
		camTZ = Constants.CAMERA_TRS[0, counter, 2];
		camRX = Constants.CAMERA_TRS[1, counter, 0];
		camRY = Constants.CAMERA_TRS[1, counter, 1];
		camRZ = Constants.CAMERA_TRS[1, counter, 2];

    //Robbano mozgas...
		gameObject.transform.position = new Vector3(camTX, camTY, camTZ);
		gameObject.transform.eulerAngles = new Vector3(camRX, camRY, camRZ);
    Camera.main.fieldOfView = Constants.CAMERA_FOV[counter];
	}
}
