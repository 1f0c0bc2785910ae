/*
 * Draws a top navigation bar of four buttons that load the game, settings, scores and about
 * scenes, and logs analytics events. Start logs a scene-load event and counts a session only when
 * the scene is "Game". OnGUI draws the bar only when the store check passes, using the same
 * width-limit scaling as the in-game HUD. SavePrefs writes GUISettingss values to PlayerPrefs both
 * when the player leaves a menu scene for the game and during the two-step quit in
 * OnApplicationQuit.
 */
using System;
using UnityEngine;

[Serializable]
public class GUINavegation : MonoBehaviour
{
    public GUISkin skinleft;

    public GUISkin skincenter;

    public GUISkin skinright;

    public GUISkin skinalone;

    private string gamebuttontitle;

    private int maxwidth;

    private int maxheight;

    private bool isMobile;

    private bool quitLogged;

    public virtual void Start()
    {
        // LogEvent yields an enumerator, which the coroutine runs on this component.
        this.StartCoroutine(Analytiks.LogEvent("Load Scene"));
        // Only the "Game" scene counts as a session; "GameNT" does not.
        if (Application.loadedLevelName == "Game")
        {
            Analytiks.session++;
            Analytiks.totalsessions++;
        }
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            this.isMobile = true;
        }
    }

    public virtual void OnGUI()
    {
        // The bar is hidden only when the store is TresDm, the app is not unlocked and koins is
        // below 1.
        if ((GUIAbout.appStore != AppStore.TresDm || GUIAbout.unlocked) || GUIAbout.koins >= 1)
        {
            this.maxwidth = Screen.width;
            this.maxheight = Screen.height;
            if (Screen.width < GUISettingss.widthLimit || this.isMobile)
            {
                GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.AngleAxis(0f, new Vector3(0f, 1f, 0f)), new Vector3(1f * Screen.width / GUISettingss.widthLimit, 1f * Screen.width / GUISettingss.widthLimit, 1f));
                this.maxwidth = GUISettingss.widthLimit;
                this.maxheight = (int)((float)(GUISettingss.widthLimit * Screen.height) / (float)Screen.width);
            }
            // Inside either game scene, the first button reads "New Game" and reloads a game
            // scene.
            if (Application.loadedLevelName == "Game" || Application.loadedLevelName == "GameNT")
            {
                this.gamebuttontitle = LanguageManager.GetText("New Game");
            }
            else
            {
                this.gamebuttontitle = LanguageManager.GetText("Game");
            }
            GUI.skin = this.skinleft;
            // The four 120-unit buttons sit side by side from centre-240 to centre+240 on the
            // layout width.
            if (GUI.Button(new Rect(this.maxwidth / 2 - 240, 0f, 120f, 60f), this.gamebuttontitle))
            {
                // Settings are saved only when leaving a menu scene; restarting from a game scene
                // skips the save.
                if (Application.loadedLevelName != "Game" && Application.loadedLevelName != "GameNT")
                {
                    this.SavePrefs(false);
                }
                // The toonShading setting chooses which of the two game scenes is loaded.
                if (GUISettingss.toonShading)
                {
                    Application.LoadLevel("Game");
                }
                else
                {
                    Application.LoadLevel("GameNT");
                }
            }
            GUI.skin = this.skincenter;
            if (GUI.Button(new Rect(this.maxwidth / 2 - 120, 0f, 120f, 60f), LanguageManager.GetText("Settings")))
            {
                Application.LoadLevel("Settings");
            }
            GUI.skin = this.skincenter;
            if (GUI.Button(new Rect(this.maxwidth / 2 + 0, 0f, 120f, 60f), LanguageManager.GetText("Scores")))
            {
                Application.LoadLevel("Scores");
            }
            GUI.skin = this.skinright;
            if (GUI.Button(new Rect(this.maxwidth / 2 + 120, 0f, 120f, 60f), LanguageManager.GetText("About")))
            {
                Application.LoadLevel("About");
            }
            GUI.skin = this.skincenter;
            // A one-item SelectionGrid with index 0 is drawn over the current scene's button so
            // that it shows as selected. Its return value is ignored, so it triggers no
            // navigation.
            if (Application.loadedLevelName == "Settings")
            {
                GUI.SelectionGrid(new Rect(this.maxwidth / 2 - 120, 0f, 120f, 60f), 0, new string[] { LanguageManager.GetText("Settings") }, 1);
            }
            if (Application.loadedLevelName == "Scores")
            {
                GUI.SelectionGrid(new Rect(this.maxwidth / 2 + 0, 0f, 120f, 60f), 0, new string[] { LanguageManager.GetText("Scores") }, 1);
            }
            // The right skin is switched back in so the highlighted About item matches its
            // button's edge style.
            GUI.skin = this.skinright;
            if (Application.loadedLevelName == "About")
            {
                GUI.SelectionGrid(new Rect(this.maxwidth / 2 + 120, 0f, 120f, 60f), 0, new string[] { LanguageManager.GetText("About") }, 1);
            }
        }
    }

    public virtual void OnApplicationQuit()
    {
        // The first quit is cancelled so the quit event can be logged and preferences saved.
        // SavePrefs(true) then calls Quit again, which fires this handler once more and goes through.
        if (this.quitLogged)
        {
            return;
        }
        this.quitLogged = true;
        Application.CancelQuit();
        this.StartCoroutine(Analytiks.LogEvent("Quit Game"));
        this.SavePrefs(true);
    }

    public virtual void SavePrefs(bool quitting)
    {
        // Each setting is stored under a fixed key, and booleans are stored as 1 or 0.
        PlayerPrefs.SetFloat("VolumeFX", GUISettingss.volumeFX);
        PlayerPrefs.SetFloat("VolumeBG", GUISettingss.volumeBG);
        PlayerPrefs.SetInt("Level", GUISettingss.selectionLevel);
        PlayerPrefs.SetInt("ShowAnimation", (GUISettingss.showAnimation ? 1 : 0));
        PlayerPrefs.SetInt("ShowInstructions", (GUISettingss.showInstructions ? 1 : 0));
        PlayerPrefs.SetInt("ShowControls", (GUISettingss.showControls ? 1 : 0));
        PlayerPrefs.SetInt("toonShading", (GUISettingss.toonShading ? 1 : 0));
        PlayerPrefs.SetInt("Language", GUISettingss.defaultLanguage);
        PlayerPrefs.SetString("LangVersions", GUISettingss.langsVersions);
        // Save writes the values to storage before any quit below.
        PlayerPrefs.Save();
        if (quitting)
        {
            // Quitting from here re-enters OnApplicationQuit, where quitLogged is already set, so
            // the quit proceeds.
            Application.Quit();
        }
    }
}
