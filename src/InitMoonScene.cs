/*
 * Sets the Rigidbody's velocity once at start from three whole-number components set in the
 * inspector.
 */
using UnityEngine;

[System.Serializable]
public class InitMoonScene : MonoBehaviour {
	
	public System.Int32 initialspeedx;
	public System.Int32 initialspeedy;
	public System.Int32 initialspeedz;
	
	public void Start () {
		this.transform.GetComponent<Rigidbody>().velocity = new Vector3(initialspeedx, initialspeedy, initialspeedz);
	}
}
