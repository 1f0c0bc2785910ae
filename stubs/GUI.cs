// Stand-in for Unity's immediate-mode GUI (UnityEngine): each call records what it draws, and the controls answer a click in their rect.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter }

	public class GUIStyle
	{
		public TextAnchor alignment;
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle();
	}

	public class Texture : Object { }

	public class Texture2D : Texture { }

	public static class GUI
	{
		static GUISkin chosen;
		static readonly GUISkin defaultSkin = new GUISkin();
		/// <summary>What the last frame drew, a line an item: kind, rect on the screen, text or texture.</summary>
		public static readonly List<string> drawn = new List<string>();
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static GUISkin skin { get => chosen ?? defaultSkin; set => chosen = value; }

		static Rect OnScreen(Rect r)
		{
			var min = matrix.MultiplyPoint3x4(new Vector3(r.x, r.y, 0));
			var max = matrix.MultiplyPoint3x4(new Vector3(r.x + r.width, r.y + r.height, 0));
			return new Rect(min.x, min.y, max.x - min.x, max.y - min.y);
		}

		/// <summary>Records the item; gives where a click fell across it (0 to 1), or -1.</summary>
		static float Draw(string kind, Rect r, string content)
		{
			var screen = OnScreen(r);
			drawn.Add(kind + " " + screen + " " + content);
			return Input.click is Vector2 c && screen.Contains(c) ? (c.x - screen.x) / screen.width : -1;
		}

		static string Name(Texture t) => t ? t.name : "(none)";
		public static void Label(Rect r, string text) => Draw("Label", r, text);
		public static void Label(Rect r, Texture image) => Draw("Label", r, Name(image));
		public static void Box(Rect r, Texture image) => Draw("Box", r, Name(image));
		public static bool Button(Rect r, string text) => Draw("Button", r, text) >= 0;

		public static bool Toggle(Rect r, bool value, string text)
		{
			bool clicked = Draw("Toggle", r, text + (value ? " [x]" : " [ ]")) >= 0;
			return clicked ? !value : value;
		}

		public static float HorizontalSlider(Rect r, float value, float min, float max)
		{
			float at = Draw("Slider", r, value.ToString("0.00"));
			return at >= 0 ? min + at * (max - min) : value;
		}

		/// <summary>A grid of xCount columns; a clicked cell gives its index, and the selected cell is marked.</summary>
		public static int SelectionGrid(Rect r, int selected, string[] texts, int xCount)
		{
			int rows = (texts.Length + xCount - 1) / xCount;
			for (int i = 0; i < texts.Length; i++)
			{
				var cell = new Rect(r.x + i % xCount * r.width / xCount, r.y + i / xCount * r.height / rows, r.width / xCount, r.height / rows);
				if (Draw("Grid", cell, (i == selected ? "* " : "") + texts[i]) >= 0) selected = i;
			}
			return selected;
		}
	}
}
