using UnityEngine;

[System.Serializable]
public class FramesPerSecondCounter : MonoBehaviour
{
	public float updateInterval ;
	
	float accum;
	
	int frames;
	
	float timeleft;

	public FramesPerSecondCounter()
	{
updateInterval = 0.5f;
	}
	
	public virtual void  Start ()
	{
		// Without a GUIText the counter disables itself.
		if (!GetComponent<GUIText>()) {
			print ("FramesPerSecond needs a GUIText component!");
			enabled = false;
			return;
		}	

		timeleft = updateInterval;  
	}
	
	public virtual void  Update ()
	{
		timeleft -= Time.deltaTime;
		// Each frame adds its instantaneous rate. For example, 30 frames of 1/60 s at timeScale 1
		// average to 60.00. A paused frame (timeScale 0, so deltaTime 0) adds 0.
		accum += Time.deltaTime > 0 ? Time.timeScale/Time.deltaTime : 0;
		++frames;
		
		// Interval ended - update GUI text and start new interval
		if( timeleft <= 0.0f )
		{
			//Display two fractional digits (f2 format)
			GetComponent<GUIText>().text = (accum/frames).ToString("f2");
			// Counters reset so each reading covers one interval, 0.5 s by default.
			timeleft = updateInterval;
			accum = 0.0f;
			frames = 0;
		}
	}
	
}
