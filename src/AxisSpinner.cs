/*
 * At start, turns the local x axis to point away from target, then spins 200 degrees per second
 * around that axis.
 */
using UnityEngine;

[System.Serializable]
public class AxisSpinner : MonoBehaviour
{
	public Transform target;

	public virtual void Start()
	{
		Vector3 relativePos = target.position - transform.position;

     	transform.rotation = Quaternion.FromToRotation(Vector3.right, -(relativePos));
	}

	public virtual void Update ()
	{
		transform.Rotate(new Vector3(200, 0, 0) * Time.deltaTime);
	}
	
}
