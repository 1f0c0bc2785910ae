/*
 * Does the same as the 150-point pickup but spins at 100 degrees per second and gives 300 points.
 * On pickup it also stops its rigidbody and hides child renderers named "Star", then waits for the
 * sound before destroying itself.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BonusPickup300 : MonoBehaviour
{
	public Transform target;

	public virtual void Start()
	{
		Vector3 relativePos = target.position - transform.position;

     	transform.rotation = Quaternion.FromToRotation(Vector3.up, -(relativePos));
	}

	public virtual void Update ()
	{
		transform.Rotate(new Vector3(0, 100, 0) * Time.deltaTime);
	}

    public virtual IEnumerator OnTriggerEnter (Collider other)
	{
	   if(other.gameObject.name == "Pig")
	   {
		  ScoreScript.points += 300;
		  GetComponent<AudioSource>().volume = GUISettingss.volumeFX;
		  GetComponent<AudioSource>().Play();
		  // Zeroing the velocity keeps the hidden pickup from drifting while it waits to be
		  // destroyed.
		  transform.GetComponent<Rigidbody>().velocity = new Vector3(0, 0 ,0);
		  transform.GetComponent<Renderer>().enabled = false;
		  GetComponent<Collider>().enabled = false;
		  
		foreach (Renderer childRenderer in GetComponentsInChildren(typeof(Renderer))  ) { 
			if(childRenderer.name == "Star") childRenderer.enabled = false;
		  }
		
		foreach (ParticleEmitter emitter in GetComponentsInChildren(typeof(ParticleEmitter))  ) { 
          emitter.emit = true;
		  }
		
		yield return new WaitForSeconds (GetComponent<AudioSource>().clip.length - 0.5f );
		
		Destroy(transform.gameObject);
	   }
	}
}
