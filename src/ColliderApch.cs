/*
 * Sets a random angular velocity, of length at most 500, on its Rigidbody when it enters an
 * "Untagged" trigger.
 */
using UnityEngine;

public class ColliderApch : MonoBehaviour {

	void  OnTriggerEnter (Collider other) {
       if (other.tag == "Untagged") {
        Debug.Log("utkozes UT");
		    GetComponent<Rigidbody>().angularVelocity =  Random.insideUnitSphere * 500.0f;
      }else {
        Debug.Log("utkozes egyeb");
      }
	}
}
