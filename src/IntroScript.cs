/*
 * Once the intro animation stops or any key is pressed, loads "Game" or "GameNT" depending on
 * toonShading.
 */
using UnityEngine;

[System.Serializable]
public class IntroScript : MonoBehaviour
{

	public virtual void  Update ()
	{
		if(!GetComponent<Animation>().isPlaying || Input.anyKeyDown )
		{
		  if(GUISettingss.toonShading) Application.LoadLevel ("Game");
		  else Application.LoadLevel ("GameNT");
		}
	}
}
