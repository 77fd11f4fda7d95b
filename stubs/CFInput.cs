// Stand-in for the input plug-in's CFInput (not the plug-in): it answers from the keys, buttons
// and axes that the host holds in UnityEngine.Input; the on-screen controls are not rebuilt.
using UnityEngine;

public static class CFInput
{
	public static float GetAxis (string axisName)
	{
		return Input.Axis(axisName);
	}

	public static bool GetButton (string buttonName)
	{
		return Input.held.Contains(buttonName);
	}

	public static bool GetButtonDown (string buttonName)
	{
		return Input.down.Contains(buttonName);
	}
}
