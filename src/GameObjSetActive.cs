/*
 * Forces this object's active state to objSetActive every frame.
 */
using UnityEngine;

public class GameObjSetActive : MonoBehaviour
{
	public bool objSetActive;

	void Update() 
	{
		gameObject.SetActive (objSetActive);
	}
}
