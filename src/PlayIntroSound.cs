using UnityEngine;

[System.Serializable]
public class PlayIntroSound : MonoBehaviour
{
	// Nothing learns of a published version, so the two stay equal.
	[System.NonSerialized]
	public static int mayorversion;
	[System.NonSerialized]
	public static int publmayorversion;
	[System.NonSerialized]
	public static bool mobile;

	public virtual void Start ()
	{
		mobile = Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer;
		GUISettingss.gamePad = InputManager.SetPad();
	}
}
