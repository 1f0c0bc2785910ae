/*
 * Plays the attached sound when Char_Pig_Clips strikes this object at a relative speed above 5.
 */
using UnityEngine;

[System.Serializable]
public class TriggerControl : MonoBehaviour {
	public void OnCollisionEnter (Collision collision){

		if (collision.gameObject.name == "Char_Pig_Clips")
			if(collision.relativeVelocity.magnitude>5)
				GetComponent<AudioSource> ().Play ();
	}
}
