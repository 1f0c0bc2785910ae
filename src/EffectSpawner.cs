/*
 * When a collider named "Moon" or "Crater" enters, spawns an active copy of effect at this
 * object's position and rotation.
 */
using UnityEngine;

[System.Serializable]
public class EffectSpawner : MonoBehaviour
{
	public Transform effect;
	
	public virtual void OnTriggerEnter ( Collider other )
	{
		if(other.name == "Moon" ||other.name == "Crater" )
		{
		
		var newEffect = Instantiate(effect, transform.position, transform.rotation);
		newEffect.gameObject.SetActive(true);
		}
		
	}
}
