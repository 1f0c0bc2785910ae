/*
 * Holds the shared score, which Start resets to zero.
 */
using UnityEngine;

[System.Serializable]
public class ScoreScript : MonoBehaviour
{
	[System.NonSerialized]
	public static int points;

	public virtual void Start ()
	{
		points = 0;
	}
}
