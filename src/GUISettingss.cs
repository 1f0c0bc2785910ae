/*
 * Draws a settings screen with Unity's immediate-mode GUI on each OnGUI call and writes every
 * choice straight into public static fields that other code reads: difficulty, effect and music
 * volume, display toggles and language index. Start must run first so isMobile and prevLang are
 * set before the first frame. Small or mobile screens use a virtual canvas widthLimit units wide
 * that the GUI matrix scales down. A change of language index starts LanguageManager.LoadLanguage
 * as a coroutine.
 */
using UnityEngine;

[System.Serializable]
public class GUISettingss : MonoBehaviour {
	
	/// <summary>
	/// Difficulty index 0 to 2, one value per one-cell grid in OnGUI; the same index picks the
	/// GameLevel key shown on that grid.
	/// </summary>
	public static System.Int32 selectionLevel;	
	private System.String[] GameLevel;
	
	public static System.Boolean netbook;
	public static System.Boolean lite;
	
	public static System.Single volumeFX = 1.0f;
	public static System.Single volumeBG = 0.5f;
	public static System.Boolean showAnimation = true;
	public static System.Boolean showInstructions = true;
	public static System.Boolean showControls = true;
	public static System.Boolean toonShading = true;
	/// <summary>
	/// Screens narrower than this, and all mobile screens, are scaled so the layout spans exactly
	/// this many units across.
	/// </summary>
	public static System.Int32 widthLimit = 1280;
	
	public GUISkin skintop;
	public GUISkin skinmiddle;
	public GUISkin skinbottom;
	public GUISkin skinrest;
	public static System.String username = System.String.Empty;
	
	private System.Int32 maxwidth;
	private System.Int32 maxheight;
	
	/// <summary>
	/// Language index 0 to 11, one value per flag grid in OnGUI.
	/// </summary>
	public static System.Int32 defaultLanguage = 0;
	public static System.String langsVersions;
	/// <summary>
	/// Needs at least twelve skins, one per flag, because OnGUI reads indices 0 to 11 on every
	/// call.
	/// </summary>
	public GUISkin[] skinFlags;
	
	public GUISettingss()
	{
		GameLevel = new System.String[]{ "Beginner", "Intermediate", "Advanced" };
	}
	
	
	private System.Int32 prevLang = 0;
	private System.Boolean isMobile = false;
	
	public static System.Boolean gamePad = false;
	
	public void Start () {		
		if( (Application.platform == RuntimePlatform.Android) || (Application.platform == RuntimePlatform.IPhonePlayer) ) isMobile = true;
		prevLang = defaultLanguage;
	}
	
	public void OnGUI () {
		
		maxwidth = Screen.width;
		maxheight = Screen.height;
		
		if( (Screen.width < widthLimit) || (isMobile == true) ){	
			// One factor for x and y keeps proportions. Example: a 640 by 480 screen with
			// widthLimit 1280 gives factor 0.5, maxwidth 1280 and maxheight 1280*480/640 = 960.
			GUI.matrix = Matrix4x4.TRS( Vector3.zero, Quaternion.AngleAxis(0, new Vector3(0, 1, 0)), new Vector3(1.0f*Screen.width/widthLimit, 1.0f*Screen.width/widthLimit, 1.0f) );		
			maxwidth = widthLimit;
			maxheight = widthLimit*Screen.height/Screen.width;
		}	
		
		System.Int32 pad = -40;
		
		GUI.skin = skinrest;		
		GUI.Label( new Rect(maxwidth/2-360, maxheight/2-80+pad, 200, 40), LanguageManager.GetText("Difficulty"));
		
		GUI.skin = skintop;		
		// Each level is its own one-cell grid so top, middle and bottom can each use their own
		// skin.
		selectionLevel = GUI.SelectionGrid(new Rect(maxwidth/2-360,  maxheight/2-40+pad, 160, 60), selectionLevel, new System.String[]{LanguageManager.GetText(GameLevel[0])},  1);
				                                           
		GUI.skin = skinmiddle;		
		// A one-cell grid given an index outside its cell shows no selection and returns that
		// index unless clicked, when it returns 0; adding the offset back keeps selectionLevel or
		// sets it to this level. Example: with selectionLevel 2 this grid gets 1, returns 1, and
		// 1+1 leaves 2.
		selectionLevel = 1+GUI.SelectionGrid(new Rect(maxwidth/2-360,  maxheight/2+20+pad, 160, 60), selectionLevel-1, new System.String[]{LanguageManager.GetText(GameLevel[1])},  1);
		
		GUI.skin = skinbottom;		
		selectionLevel = 2+GUI.SelectionGrid(new Rect(maxwidth/2-360,  maxheight/2+80+pad, 160, 60), selectionLevel-2, new System.String[]{LanguageManager.GetText(GameLevel[2])},  1);
		
		GUI.skin = skinrest;		
		GUI.Label( new Rect(maxwidth/2-100+0, maxheight/2-80+pad, 200, 40), LanguageManager.GetText("Sounds Volume"));
		volumeFX = GUI.HorizontalSlider(new Rect(maxwidth/2-100+0, maxheight/2-40+pad, 200, 40), volumeFX, 0.0f, 1.0f);
		
		GUI.Label( new Rect(maxwidth/2-100+0, maxheight/2+20+pad, 200, 40), LanguageManager.GetText("Music Volume"));
		volumeBG = GUI.HorizontalSlider(new Rect(maxwidth/2-100+0, maxheight/2+60+pad, 200, 40), volumeBG, 0.0f, 1.0f);
		
		
		GUI.skin = skinrest;
		showAnimation = GUI.Toggle(new Rect(maxwidth/2+200,  maxheight/2-80+pad, 300, 60), showAnimation, LanguageManager.GetText("Initial Animation"));	
		showInstructions = GUI.Toggle(new Rect(maxwidth/2+200,  maxheight/2-0+pad, 300, 60), showInstructions, LanguageManager.GetText("Show Instructions"));
		toonShading = GUI.Toggle(new Rect(maxwidth/2+200,  maxheight/2+80+pad, 300, 60), toonShading, LanguageManager.GetText("Cartoon Graphics"));	
		// Drawn only on Android and iOS; elsewhere showControls keeps its last value.
		if(isMobile == true)  showControls = GUI.Toggle(new Rect(maxwidth/2+200,  maxheight/2+160+pad, 300, 60), showControls, LanguageManager.GetText("Show Controls"));	
		
		GUI.skin = skinrest;		
		// && stops at the first false test, so the button is drawn only when the three checks
		// hold, and the branch runs only on the click.
		if( (PlayIntroSound.publmayorversion != PlayIntroSound.mayorversion) 
			&& (GUIAbout.unibill == false) 
			&& (PlayIntroSound.mobile == false) 
			&& GUI.Button( new Rect(maxwidth/2-130, maxheight-140, 260, 60), LanguageManager.GetText("Download New Version")) ) 
		{
			// Each platform opens its own archive; Linux runs xdg-open through a shell call
			// instead of Application.OpenURL.
			if(Application.platform == RuntimePlatform.OSXPlayer) Application.OpenURL("http://www.download-site.example/SpacePig/downloads/MacOSX/SpacePig.zip");
			if(Application.platform == RuntimePlatform.WindowsPlayer) Application.OpenURL("http://www.download-site.example/SpacePig/downloads/Windows/SpacePig.zip");
			if(Application.platform == RuntimePlatform.LinuxPlayer) Boo.Lang.Builtins.shell("xdg-open", "http://www.download-site.example/SpacePig/downloads/Linux/SpacePig.zip");	
		}
		
		GUI.skin = skinFlags[0];
		// Same one-cell-grid scheme as the difficulty buttons: grid k is highlighted when
		// defaultLanguage equals k and sets it to k on click. Flags are 60 units wide, from
		// maxwidth/2-360 to maxwidth/2+300.
		defaultLanguage = GUI.SelectionGrid(new Rect(maxwidth/2-360, maxheight-60, 60, 60), defaultLanguage, new System.String[]{System.String.Empty},  1);
		GUI.skin = skinFlags[1];
		defaultLanguage = 1+GUI.SelectionGrid(new Rect(maxwidth/2-300, maxheight-60, 60, 60), defaultLanguage-1, new System.String[]{System.String.Empty},  1);
		GUI.skin = skinFlags[2];
		defaultLanguage = 2+GUI.SelectionGrid(new Rect(maxwidth/2-240, maxheight-60, 60, 60), defaultLanguage-2, new System.String[]{System.String.Empty},  1);
		GUI.skin = skinFlags[3];
		defaultLanguage = 3+GUI.SelectionGrid(new Rect(maxwidth/2-180, maxheight-60, 60, 60), defaultLanguage-3, new System.String[]{System.String.Empty},  1);
		GUI.skin = skinFlags[4];
		defaultLanguage = 4+GUI.SelectionGrid(new Rect(maxwidth/2-120, maxheight-60, 60, 60), defaultLanguage-4, new System.String[]{System.String.Empty},  1);
		GUI.skin = skinFlags[5];
		defaultLanguage = 5+GUI.SelectionGrid(new Rect(maxwidth/2-60, maxheight-60, 60, 60), defaultLanguage-5, new System.String[]{System.String.Empty},  1);
		GUI.skin = skinFlags[6];
		defaultLanguage = 6+GUI.SelectionGrid(new Rect(maxwidth/2-0, maxheight-60, 60, 60), defaultLanguage-6, new System.String[]{System.String.Empty},  1);
		GUI.skin = skinFlags[7];
		defaultLanguage = 7+GUI.SelectionGrid(new Rect(maxwidth/2+60, maxheight-60, 60, 60), defaultLanguage-7, new System.String[]{System.String.Empty},  1);
		GUI.skin = skinFlags[8];
		defaultLanguage = 8+GUI.SelectionGrid(new Rect(maxwidth/2+120, maxheight-60, 60, 60), defaultLanguage-8, new System.String[]{System.String.Empty},  1);
		GUI.skin = skinFlags[9];
		defaultLanguage = 9+GUI.SelectionGrid(new Rect(maxwidth/2+180, maxheight-60, 60, 60), defaultLanguage-9, new System.String[]{System.String.Empty},  1);
		GUI.skin = skinFlags[10];
		defaultLanguage = 10+GUI.SelectionGrid(new Rect(maxwidth/2+240, maxheight-60, 60, 60), defaultLanguage-10, new System.String[]{System.String.Empty},  1);
		GUI.skin = skinFlags[11];
		defaultLanguage = 11+GUI.SelectionGrid(new Rect(maxwidth/2+300, maxheight-60, 60, 60), defaultLanguage-11, new System.String[]{System.String.Empty},  1);
		
		// OnGUI can run several times per frame; comparing with prevLang and updating it right
		// after starts one load per change.
		if(defaultLanguage != prevLang)
		StartCoroutine( LanguageManager.LoadLanguage(defaultLanguage) );
		prevLang = defaultLanguage;
		
	}

} // GUISettingss
