/*
 * Each physics step pulls every rigidbody within range toward this object, once per rigidbody
 * however many colliders it has, scaled by this object's mass.
 */
using UnityEngine;

[System.Serializable]
public class Gravity : MonoBehaviour {
	
	public System.Single range = 100.0f;
	
	public void FixedUpdate () {
		Collider[] hitColliders = Physics.OverlapSphere (this.transform.position, range);
		var rbList = new UnityScript.Lang.Array();
		for(var i=0; i<hitColliders.Length; i++) {
			// Skips colliders without a rigidbody, this object's own body and any collider named
			// Pig.
			if(hitColliders[i].attachedRigidbody && hitColliders[i].attachedRigidbody != this.GetComponent<Rigidbody>() && hitColliders[i].name!="Pig") {
				var exists = false;
				for (var r = 0; r < rbList.length; r++) {
					if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(hitColliders[i].attachedRigidbody, rbList[r])) {
						exists = true;
						break;
					}
				}
				if(exists){
					continue;
				}
				else{
					rbList.Add( hitColliders[i].attachedRigidbody);
				}
				var diff = this.transform.position - hitColliders[i].transform.position;
				var mag = diff.magnitude;
				// diff/mag/mag has length 1/mag, so at distance 10 a mass of 5 gives force 0.5.
				hitColliders[i].attachedRigidbody.AddForce( (diff/mag/mag) * this.GetComponent<Rigidbody>().mass  );
			}
		}
	}
	
}
