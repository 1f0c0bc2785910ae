/*
 * Picks the character's animation each frame from keyboard, gamepad and touch input, and from
 * flags shared through MoonWalker. While grounded and not hurt, it plays either the ground clips
 * (idle, sit, rotate, run, walk back) or the jump clips, and every movement resets the idle timer
 * and clears MoonWalker.sat. A hurt state plays its own clip and is cleared after two seconds.
 */
using UnityEngine;

[System.Serializable]
public class AnimationMoonControl : MonoBehaviour
{
	float timecounter;
	float hurtcounter;
	
	
	public virtual void  Start ()
	{
		GetComponent<Animation>().wrapMode = WrapMode.Loop;
	    // These three clips play once, while the rest loop because of the component-wide wrap
	    // mode.
	    GetComponent<Animation>()["Clip_Jump"].wrapMode = WrapMode.Once;
		GetComponent<Animation>()["Clip_Hurt"].wrapMode = WrapMode.Once;
		GetComponent<Animation>()["Clip_IdleSitting"].wrapMode = WrapMode.Once;
		
		// Jump sits on layer 1, so the later CrossFade to Balance on layer 0 does not fade it out.
		GetComponent<Animation>()["Clip_Jump"].layer = 1;
		
		timecounter = 0;
		hurtcounter = 0;
	}
	
	public virtual void  Update ()
	{
		if(MoonWalker.grounded && !MoonWalker.hurt)
		{
		if(!MoonWalker.jumpcontrol)
		{
		if(Input.GetAxis("Vertical") < 0.5f && Input.GetAxis("Vertical") > -0.5f && !InputManager.GetButton("DPU", 1) && !InputManager.GetButton("DPD", 1) && MobileControls.moveY == 0 )
		{
				GetComponent<Animation>().CrossFade ("Clip_Idle");
				timecounter += Time.deltaTime;
				
				// Idle time builds up over frames, e.g. sitting starts after 3 s and the sat idle
				// after 5 s; from 5 s on both checks pass, and the later CrossFade wins.
				if(timecounter > 3) 
					{	
						GetComponent<Animation>().CrossFade ("Clip_IdleSitting");
						MoonWalker.sat = true;
					}
				
				if(timecounter > 5) 
					{	
						GetComponent<Animation>().CrossFade ("Clip_IdleSat");
					}
				 
				
				
			}
			
		     // This runs after the idle branch, so a sideways move with no vertical input fades to
		     // Rotate and resets the timer within the same frame.
		     if(Input.GetAxis("Horizontal") > 0.5f || InputManager.GetButton("DPR", 1) || MobileControls.moveX == 1)
				{
					GetComponent<Animation>()["Clip_Rotate"].speed = 1;
					GetComponent<Animation>().CrossFade ("Clip_Rotate");
					timecounter = 0;
					MoonWalker.sat = false;
				}
		   if(Input.GetAxis("Horizontal") < -0.5f || InputManager.GetButton("DPL", 1) || MobileControls.moveX == -1)
				{
					// A speed of -1 plays Rotate backwards for turning the other way.
					GetComponent<Animation>()["Clip_Rotate"].speed = -1;
					GetComponent<Animation>().CrossFade ("Clip_Rotate");
					timecounter = 0;
					MoonWalker.sat = false;
				}	
			
		     if(Input.GetAxis("Vertical") > 0.5f || InputManager.GetButton("DPU", 1) || MobileControls.moveY == 1)
				{
					GetComponent<Animation>()["Clip_Run"].speed = 1;
					GetComponent<Animation>().CrossFade ("Clip_Run");
					timecounter = 0;
					MoonWalker.sat = false;
				}	
		   if(Input.GetAxis("Vertical") < -0.5f || InputManager.GetButton("DPD", 1) || MobileControls.moveY == -1)
				{
					GetComponent<Animation>()["Clip_Walk_Back"].speed = 1.5f;
					GetComponent<Animation>().CrossFade ("Clip_Walk_Back");
					timecounter = 0;
					MoonWalker.sat = false;
				}
		}
		else // jump
			{
				if(Input.GetButton("Jump") || InputManager.GetButton("A", 1) || MobileControls.buttonPressed)
				{
					GetComponent<Animation>().CrossFade ("Clip_Jump");
					GetComponent<Animation>().CrossFade ("Clip_Balance");
					timecounter = 0;
					MoonWalker.sat = false;
				}
			}
		}
		
		// This is checked even when the character is not grounded, and only the first 0.5 s of the
		// 2 s hurt window requests the Hurt clip.
		if(MoonWalker.hurt)
			{
			  hurtcounter += Time.deltaTime;
			  
			  if(hurtcounter < 0.5f) GetComponent<Animation>().CrossFade ("Clip_Hurt");
			  
			  if(hurtcounter > 2)
				{
				MoonWalker.hurt = false;
				hurtcounter = 0;
				}
				MoonWalker.sat = false;
			}
	}
}
