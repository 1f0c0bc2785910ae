using UnityEngine;

[System.Serializable]
public class GUIAbout : MonoBehaviour
{
	// No purchase code exists: nothing here unlocks the game or adds koins.
	[System.NonSerialized]
	public static bool unlocked;
	[System.NonSerialized]
	public static bool unibill;
	[System.NonSerialized]
	public static int koins;
	[System.NonSerialized]
	public static AppStore appStore = AppStore.TresDm;
}
