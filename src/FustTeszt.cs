using UnityEngine;

public class FustTeszt : MonoBehaviour {
    
    public ParticleEmitter partEmitter;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Debug keys: f and g change the emitter's maximum particle size by 1 per press, with no
		// bounds.
		if (Input.GetKeyDown("f")) {
          partEmitter.maxSize++;
        }
		if (Input.GetKeyDown("g")) {
          partEmitter.maxSize--;
        }
	}
}
