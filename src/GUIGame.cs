/*
 * Draws the in-game HUD each frame with Unity's immediate-mode GUI: a lives bar, a score panel
 * with localized text, an optional controls overlay and a game-over image. Start copies the
 * instructions setting from GUISettingss into a static flag, clears the game-over flag and detects
 * mobile platforms. Update hides the overlay on a key press. OnGUI reads those flags together with
 * LifeScript.lives and ScoreScript.points on every call. Because both flags are static, any class
 * can read or set them without a reference to this component.
 */
using System;
using UnityEngine;

[Serializable]
public class GUIGame : MonoBehaviour
{
    /// <summary>
    /// Indexed by GUISettingss.defaultLanguage, so it needs an entry for every language index in
    /// use.
    /// </summary>
    public Texture2D[] gameOverImgs;

    public Texture2D instructionsDesktop;

    public Texture2D instructionsMobile;

    public Texture2D instructionsGamepad;

    /// <summary>
    /// Indexed by lives clamped to 0..4, so five textures are expected.
    /// </summary>
    public Texture2D[] livesBar;

    public Texture2D scoreBackground;

    private bool isMobile;

    /// <summary>
    /// Layout width in GUI units: the screen width, or widthLimit when the GUI matrix is scaled.
    /// </summary>
    private int maxwidth;

    private int maxheight;

    public GUISkin skinempty;

    [NonSerialized]
    public static bool showInstructions;

    [NonSerialized]
    public static bool showGameOver;

    public virtual void Start()
    {
        GUIGame.showInstructions = GUISettingss.showInstructions;
        GUIGame.showGameOver = false;
        // Mobile players always get the scaled layout and the touch instructions unless gamepad
        // mode is on.
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            this.isMobile = true;
        }
    }

    public virtual void Update()
    {
        if (Input.anyKeyDown)
        {
            // The first key or button press of any frame hides the overlay, and nothing in this
            // class shows it again.
            GUIGame.showInstructions = false;
        }
    }

    public virtual void OnGUI()
    {
        this.maxwidth = Screen.width;
        this.maxheight = Screen.height;
        // The layout is scaled uniformly so that widthLimit units span the real screen. For
        // example, if widthLimit were 1024 on a 512x384 screen, the scale is 0.5, maxwidth becomes
        // 1024 and maxheight becomes 1024*384/512 = 768, which keeps the aspect ratio.
        if (Screen.width < GUISettingss.widthLimit || this.isMobile)
        {
            // A zero-degree rotation is the identity, so only the scale takes effect.
            GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.AngleAxis(0f, new Vector3(0f, 1f, 0f)), new Vector3(1f * Screen.width / GUISettingss.widthLimit, 1f * Screen.width / GUISettingss.widthLimit, 1f));
            this.maxwidth = GUISettingss.widthLimit;
            this.maxheight = (int)((float)(GUISettingss.widthLimit * Screen.height) / (float)Screen.width);
        }
        GUI.skin = this.skinempty;
        // The clamp keeps the index inside the five-entry array when lives drop below zero or rise
        // above four.
        GUI.Box(new Rect(100f, 10f, 188f, 65f), this.livesBar[Mathf.Clamp(LifeScript.lives, 0, 4)]);
        // The score panel is anchored 330 units in from the right edge of the layout width, so it
        // follows the scaled width.
        GUI.Box(new Rect(this.maxwidth - 330, 10f, 256f, 63f), this.scoreBackground);
        GUI.Label(new Rect(this.maxwidth - 330, 23f, 256f, 50f), ScoreScript.points + " " + LanguageManager.GetText("Points"));
        if (GUIGame.showInstructions)
        {
            // This changes the label style of the shared skin, so it also applies to every later
            // label drawn with this skin.
            GUI.skin.label.alignment = TextAnchor.UpperCenter;
            // Gamepad mode is tested first, so it wins over mobile when both apply.
            if (GUISettingss.gamePad)
            {
                GUI.Box(new Rect(this.maxwidth * 0.5f - 400f, this.maxheight * 0.5f - 400f, 800f, 800f), this.instructionsGamepad);
                // The title is drawn at 44 and the control labels at 24. The size is set on every
                // call because the skin style is shared and keeps its last value.
                GUI.skin.label.fontSize = 44;
                GUI.Label(new Rect(this.maxwidth * 0.5f - 200f, this.maxheight * 0.5f - 220f, 400f, 120f), LanguageManager.GetText("Instructions"));
                GUI.skin.label.fontSize = 24;
                GUI.Label(new Rect(this.maxwidth * 0.5f - 270f, this.maxheight * 0.5f - 45f, 100f, 50f), LanguageManager.GetText("Up"));
                GUI.Label(new Rect(this.maxwidth * 0.5f - 270f, this.maxheight * 0.5f + 0f, 100f, 50f), LanguageManager.GetText("Left"));
                GUI.Label(new Rect(this.maxwidth * 0.5f - 270f, this.maxheight * 0.5f + 45f, 100f, 50f), LanguageManager.GetText("Down"));
                GUI.Label(new Rect(this.maxwidth * 0.5f - 270f, this.maxheight * 0.5f + 90f, 100f, 50f), LanguageManager.GetText("Right"));
                GUI.Label(new Rect(this.maxwidth * 0.5f + 170f, this.maxheight * 0.5f + 10f, 100f, 50f), LanguageManager.GetText("Jump"));
            }
            else if (this.isMobile)
            {
                GUI.Box(new Rect(this.maxwidth * 0.5f - 400f, this.maxheight * 0.5f - 400f, 800f, 800f), this.instructionsMobile);
                GUI.skin.label.fontSize = 44;
                GUI.Label(new Rect(this.maxwidth * 0.5f - 200f, this.maxheight * 0.5f - 220f, 400f, 120f), LanguageManager.GetText("Instructions"));
                GUI.skin.label.fontSize = 24;
                GUI.Label(new Rect(this.maxwidth * 0.5f - 190f, this.maxheight * 0.5f - 140f, 100f, 50f), LanguageManager.GetText("Up"));
                GUI.Label(new Rect(this.maxwidth * 0.5f - 355f, this.maxheight * 0.5f - 20f, 100f, 50f), LanguageManager.GetText("Left"));
                GUI.Label(new Rect(this.maxwidth * 0.5f - 30f, this.maxheight * 0.5f - 20f, 100f, 50f), LanguageManager.GetText("Right"));
                GUI.Label(new Rect(this.maxwidth * 0.5f - 190f, this.maxheight * 0.5f + 100f, 100f, 50f), LanguageManager.GetText("Down"));
                GUI.Label(new Rect(this.maxwidth * 0.5f + 130f, this.maxheight * 0.5f + 60f, 100f, 50f), LanguageManager.GetText("Jump"));
            }
            else
            {
                GUI.Box(new Rect(this.maxwidth * 0.5f - 400f, this.maxheight * 0.5f - 400f, 800f, 800f), this.instructionsDesktop);
                GUI.skin.label.fontSize = 44;
                GUI.Label(new Rect(this.maxwidth * 0.5f - 200f, this.maxheight * 0.5f - 220f, 400f, 120f), LanguageManager.GetText("Instructions"));
                GUI.skin.label.fontSize = 24;
                GUI.Label(new Rect(this.maxwidth * 0.5f - 50f, this.maxheight * 0.5f - 150f, 100f, 50f), LanguageManager.GetText("Up"));
                GUI.Label(new Rect(this.maxwidth * 0.5f - 290f, this.maxheight * 0.5f - 10f, 100f, 50f), LanguageManager.GetText("Left"));
                GUI.Label(new Rect(this.maxwidth * 0.5f + 190f, this.maxheight * 0.5f - 10f, 100f, 50f), LanguageManager.GetText("Right"));
                GUI.Label(new Rect(this.maxwidth * 0.5f - 50f, this.maxheight * 0.5f + 50f, 100f, 50f), LanguageManager.GetText("Down"));
                GUI.Label(new Rect(this.maxwidth * 0.5f - 50f, this.maxheight * 0.5f + 180f, 100f, 50f), LanguageManager.GetText("Jump"));
            }
        }
        // This is drawn after the overlay, so it appears on top if both flags are set.
        if (GUIGame.showGameOver)
        {
            // The 512x512 image is centred on the layout midpoint.
            GUI.Box(new Rect(this.maxwidth * 0.5f - 256f, this.maxheight * 0.5f - 256f, 512f, 512f), this.gameOverImgs[GUISettingss.defaultLanguage]);
        }
    }
}
