/*
 * Scales a GUIText's font size and offset with the screen size on every GUI pass.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ScaleFont : MonoBehaviour {
	public Vector2 offset;
	public float ratio = 10;

	void OnGUI () {
		guiText.fontSize = (int)(Screen.width/ratio);
		guiText.pixelOffset = new Vector2(offset.x*Screen.width, offset.y*Screen.height);
	}

}
