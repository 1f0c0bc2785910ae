using UnityEngine;

[System.Serializable]
public class MoonWalker : MonoBehaviour
{
	[System.NonSerialized]
	public static bool grounded;
	[System.NonSerialized]
	public static bool hurt;
	[System.NonSerialized]
	public static bool jumpcontrol;
	[System.NonSerialized]
	public static bool sat;

	public virtual void Update ()
	{
		// The same jump input that AnimationMoonControl reads.
		jumpcontrol = Input.GetButton("Jump") || InputManager.GetButton("A", 1) || MobileControls.buttonPressed;
	}

	/// <summary>
	/// Standing on the Moon grounds the pig. A Spike hurts it and takes one life.
	/// </summary>
	public virtual void OnCollisionEnter ( Collision collision )
	{
		if(collision.gameObject.name == "Moon") grounded = true;
		if(collision.gameObject.name == "Spike")
		{
			hurt = true;
			LifeScript.lives -= 1;
		}
	}

	public virtual void OnCollisionExit ( Collision collision )
	{
		if(collision.gameObject.name == "Moon") grounded = false;
	}
}
