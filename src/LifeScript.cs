/*
 * Holds the shared lives count, which Start sets to 4; at 0 or below, Update sets
 * GUIGame.showGameOver.
 */
using UnityEngine;

[System.Serializable]
public class LifeScript : MonoBehaviour
{
	// 0 to 4, the index into GUIGame.livesBar.
	[System.NonSerialized]
	public static int lives;

	public virtual void Start ()
	{
		lives = 4;
	}

	public virtual void Update ()
	{
		if(lives <= 0) GUIGame.showGameOver = true;
	}
}
