/*
 * Destroys its game object lifeTime seconds after Start, five by default.
 */
using UnityEngine;

public class DestroyByTime : MonoBehaviour{
    public float lifeTime = 5;

	void Start(){
        Destroy(this.gameObject, lifeTime);
    }
}
