using UnityEngine;

public class FPSDisplayScript : MonoBehaviour {
    private float timeA;
    public int fps;
    public int lastFPS;

	// Use this for initialization
	void Start () {
	    timeA = Time.timeSinceLevelLoad;
        // The counter is kept across scene loads. The window uses timeSinceLevelLoad, which resets
        // on every load.
        DontDestroyOnLoad(this);
	}
	
	// Update is called once per frame
	void Update () {
	  // Counts frames within each one-second window. On rollover, the frame that crosses the
	  // boundary is added through the +1.
	  if(Time.timeSinceLevelLoad - timeA <= 1){
	      fps++;
      }else{
        lastFPS = fps + 1;
        timeA = Time.timeSinceLevelLoad;
        fps = 0;
      }
	}
}
