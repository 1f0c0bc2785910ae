/*
 * Destroys any object it collides with that is named as one of three meteorites or three craters;
 * all other collisions are ignored.
 */
using UnityEngine;

[System.Serializable]
public class DebrisCleaner : MonoBehaviour
{
	public virtual void OnCollisionEnter ( Collision collision)
	{
		if(collision.gameObject.name == "Meteorite1" || collision.gameObject.name == "Meteorite2" || collision.gameObject.name == "Meteorite3" || collision.gameObject.name == "Crater1" || collision.gameObject.name == "Crater2"|| collision.gameObject.name == "Crater3")
		{
	     	Destroy (collision.gameObject);
		}
	}
}
