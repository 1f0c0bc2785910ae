using UnityEngine;

[System.Serializable]
public class ButtonScript : MonoBehaviour
{
	public Texture2D button;
	Rect guiRect;
	Rect touchRect;
	
	[System.NonSerialized]
	public static bool jump;

	public virtual void  Start ()
	{
		       touchRect.x = Screen.width-240;
		       guiRect.x = Screen.width-240;
	     	 if(GUIAbout.unlocked)
			 {
			   touchRect.y = 0;	    	
		       guiRect.y = Screen.height-240;
			 }
			else
			 {
			   touchRect.y = 60;	    	
		       guiRect.y = Screen.height-300;		
			 }
		       touchRect.width = 240;
		       guiRect.width = 240;	       
		       touchRect.height = 240; 
		       guiRect.height = 240; 
		
		
		
		jump = false;
		
		
		
	}
	
	public virtual void OnGUI ()
	 {
		 if(GUISettingss.showControls)
		 {
		GUI.skin = null;
		GUI.Label(guiRect, button);
		}
	 }
	
		
	
	public virtual void  Update ()
	{
		int count = Input.touchCount;	
		
#if (UNITY_IPHONE||UNITY_ANDROID||UNITY_METRO||UNITY_WP8||UNITY_BLACKBERRY)		
		
		if(count > 0) // if a touch is found
				{
				  for(int i = 0; i < count; i++)
				     {
						Touch touch = Input.GetTouch (i); // return a touch if it was the i
						
						// verifies the if finger was placed
						if(Input.GetTouch(i).phase == TouchPhase.Began && touchRect.Contains(touch.position)) jump = true;
						
						// varifies if the finger was removed
						if((Input.GetTouch(i).phase == TouchPhase.Ended || Input.GetTouch(i).phase == TouchPhase.Canceled ) && touchRect.Contains(touch.position)) jump = false;
						
						
					 }
				}
			 else jump = false;
#endif
	}
	
}
