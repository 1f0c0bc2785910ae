using UnityEngine;

[System.Serializable]
public class MobileControls : MonoBehaviour
{
	// There is no on-screen pad, so both stay 0.
	[System.NonSerialized]
	public static int moveX;
	[System.NonSerialized]
	public static int moveY;

	// The on-screen jump button.
	public static bool buttonPressed
	{
		get { return ButtonScript.jump; }
	}
}
