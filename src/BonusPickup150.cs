/*
 * Turns its up axis away from target, then spins 150 degrees per second. When the object named
 * "Pig" enters the trigger, it adds 150 points, plays its sound at the effects volume, starts the
 * child particle emitters, and destroys itself 0.5 s before the sound ends.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BonusPickup150 : MonoBehaviour
{
	public Transform target;

	public virtual void Start()
	{
		Vector3 relativePos = target.position - transform.position;

     	transform.rotation = Quaternion.FromToRotation(Vector3.up, -(relativePos));
	}

	public virtual void Update ()
	{
		transform.Rotate(new Vector3(0, 150, 0) * Time.deltaTime);
	}

    public virtual IEnumerator OnTriggerEnter (Collider other)
	{
	   if(other.gameObject.name == "Pig")
	   {
		  ScoreScript.points += 150;
		  GetComponent<AudioSource>().volume = GUISettingss.volumeFX;
		  GetComponent<AudioSource>().Play();
		  transform.GetComponent<Renderer>().enabled = false;
		  // Hiding the renderer and disabling the collider keep it from being seen or collected
		  // again while the sound plays.
		  GetComponent<Collider>().enabled = false;
		  
		  foreach (ParticleEmitter emitter in GetComponentsInChildren(typeof(ParticleEmitter))  ) { 
			emitter.emit = true;
		  }
		
		  yield return new WaitForSeconds (GetComponent<AudioSource>().clip.length - 0.5f );
		
		  Destroy(transform.gameObject);
	   }
	}
}
