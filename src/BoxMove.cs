/*
 * Moves its object in two ways. A coroutine started in Start slides it once toward the maximum
 * values, and each press of "c" jumps it between two consecutive camera states from
 * Constants.CAMERA_TRS. FixedUpdate advances the counter pair and passes it to BMove.
 */
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine;

public class BoxMove : MonoBehaviour {

	/// <summary>
	/// counter and counterNew are the "from" and "to" rows of CAMERA_TRS; they advance together,
	/// giving the pairs (0,1), (1,2) up to (6,7).
	/// </summary>
	private int counter = 0, counterNew = 1;
	public float minimumX;
	public float maximumX = 20;
	public float minimumY;
	public float maximumY = 25;
	public float minimumZ;
	public float maximumZ = 30;

	private float camTX, camTY, camTZ, camTXNew, camTYNew, camTZNew;
	private float camRX, camRY, camRZ, camRXNew, camRYNew, camRZNew;

	public Vector3 TranslateSpeed = Vector3.zero;

	// Use this for initialization
	void  Start () {
      StartCoroutine(BMoveY());
	}
	
	void FixedUpdate () {
		if (Input.GetKeyDown("c")) {
			counter++;
			counterNew++;
			// With CAMERA_MAX_STATES at 7, a press at (6,7) gives (7,8), which resets to (0,1), so
			// counter never reaches 7 here.
			if (counterNew > Constants.CAMERA_MAX_STATES) {
				counter = 0;
				counterNew = 1;
            }
			BMove(counter, counterNew);
		}
	}

	IEnumerator BMoveY() {
		bool mozogX = true;
		bool mozogY = true;
		bool mozogZ = true;
  
	    // Speed is half the span per axis, so the defaults (0 to 20, 0 to 25, 0 to 30) give 10,
	    // 12.5 and 15 units per second.
	    TranslateSpeed.x = (maximumX - minimumX)/2;
	    TranslateSpeed.y = (maximumY - minimumY)/2;
	    TranslateSpeed.z = (maximumZ - minimumZ)/2;

	    Debug.Log(String.Format("x: {0} - y: {1} - z: {2}", TranslateSpeed.x, TranslateSpeed.y, TranslateSpeed.z));

		while (mozogX || mozogY || mozogZ) {

    		// An axis stops once its position passes the maximum in the direction of travel:
    		// upward when maximum exceeds minimum, downward otherwise.
    		if(maximumX > minimumX) { //nagyobbacska
    			if(transform.position.x >= maximumX) {
	              mozogX = false;
    			}
    		}else{
    			if(transform.position.x <= maximumX) {
	              mozogX = false;
    			}
            }     
            
    		if(maximumY > minimumY) { //nagyobbacska
    			if(transform.position.y >= maximumY) {
	              mozogY = false;
    			}
    		}else{
    			if(transform.position.y <= maximumY) {
	              mozogY = false;
    			}
            }          
            
    		if(maximumZ > minimumZ) { //nagyobbacska
    			if(transform.position.z >= maximumZ) {
	              mozogZ = false;
    			}
    		}else{
    			if(transform.position.z <= maximumZ) {
	              mozogZ = false;
    			}
            }          

			// Translate works in local space and moves all three axes each frame while any flag is
			// still true.
			transform.Translate(TranslateSpeed.x * Time.deltaTime,
							  TranslateSpeed.y * Time.deltaTime,
							  TranslateSpeed.z * Time.deltaTime);
		  yield return null;
        }
	    Debug.Log("Vege a mozgatasnak!");
	}

	public void BMove(int counterL, int counterNewL) {
		camTX = Constants.CAMERA_TRS[0, counterL, 0];
		camTXNew = Constants.CAMERA_TRS[0, counterNewL, 0];
		camTY = Constants.CAMERA_TRS[0, counterL, 1];
		camTYNew = Constants.CAMERA_TRS[0, counterNewL, 1];
		camTZ = Constants.CAMERA_TRS[0, counterL, 2];
		camTZNew = Constants.CAMERA_TRS[0, counterNewL, 2];

		camRX = Constants.CAMERA_TRS[1, counterL, 0];
		camRXNew = Constants.CAMERA_TRS[1, counterNewL, 0];
		camRY = Constants.CAMERA_TRS[1, counterL, 1];
		camRYNew = Constants.CAMERA_TRS[1, counterNewL, 1];
		camRZ = Constants.CAMERA_TRS[1, counterL, 2];
		camRZNew = Constants.CAMERA_TRS[1, counterNewL, 2];

		Debug.Log(String.Format("CT counter: {0}, {1}, {2}, {3}", counterL, camTX, camTY, camTZ));
		Debug.Log(String.Format("CT counterNew: {0}, {1}, {2}, {3}", counterNewL, camTXNew, camTYNew, camTZNew));

		// Mathf.Lerp clamps t to 0..1, so once Time.time reaches one second the position is set
		// straight to the new state's row.
		gameObject.transform.position = new Vector3(
			Mathf.Lerp(camTX, camTXNew, Time.time),
			Mathf.Lerp(camTY, camTYNew, Time.time),
			Mathf.Lerp(camTZ, camTZNew, Time.time));

		// Rotation is the midpoint of the two states' angles; for example, X for states 0 and 1
		// gives 58.55, halfway between 56 and 61.1.
		gameObject.transform.eulerAngles = new Vector3(
			Mathf.Lerp(camRX, camRXNew, 0.5f),
			Mathf.Lerp(camRY, camRYNew, 0.5f),
			Mathf.Lerp(camRZ, camRZNew, 0.5f));
	}
}
