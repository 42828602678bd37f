// A stand-in for the Unity engine (see README): immediate-mode GUI that records each call of a frame
// (what, screen rect, texture name or text, alpha) instead of drawing it; Gizmos draw nothing.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>One GUI call of a frame, as the host reads it.</summary>
	public class GuiCall
	{
		public string What;
		public Rect Rect;
		public string Content;
		public float Alpha;
		public override string ToString() { return string.Format("{0} {1} \"{2}\" alpha {3:F2}", What, Rect, Content, Alpha); }
	}

	public class GUIContent
	{
		public string text;
		public Texture image;
		public GUIContent(string text, Texture image) { this.text = text; this.image = image; }
	}

	public class GUIStyle
	{
		public float fixedWidth;
		public float fixedHeight;
	}

	public class GUISkin : Object { }

	public static class GUI
	{
		internal static List<GuiCall> lastFrame = new List<GuiCall>();
		static List<GuiCall> current = new List<GuiCall>();
		internal static Vector2? click;
		static readonly Stack<Vector2> offsets = new Stack<Vector2>();
		static Vector2 offset;
		internal static float layoutY;
		public static Color color = Color.white;
		public static GUISkin skin;

		internal static void BeginFrame() { current = new List<GuiCall>(); }
		/// <summary>Each script's OnGUI starts from the default state.</summary>
		internal static void BeginScript() { color = Color.white; skin = null; offsets.Clear(); offset = Vector2.zero; layoutY = 0; }
		internal static void EndFrame() { lastFrame = current; click = null; }

		internal static Rect Record(string what, Rect r, string content)
		{
			Rect screen = new Rect(r.x + offset.x, r.y + offset.y, r.width, r.height);
			current.Add(new GuiCall { What = what, Rect = screen, Content = content, Alpha = color.a });
			return screen;
		}
		internal static bool Clicked(Rect screen)
		{
			if (click == null || !screen.Contains(click.Value)) return false;
			click = null;
			return true;
		}
		static string Name(Texture t) { return t == null ? "null" : t.name; }

		public static void DrawTexture(Rect position, Texture image) { Record("DrawTexture", position, Name(image)); }
		/// <summary>
		/// The scale mode is ignored here; in Unity it decides how the image fits the rect.
		/// </summary>
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { DrawTexture(position, image); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { DrawTexture(position, image); }
		public static void Label(Rect position, string text, GUIStyle style) { Record("Label", position, text); }
		public static void Label(Rect position, GUIContent content, GUIStyle style) { Record("Label", position, content.text + " " + Name(content.image)); }
		public static void Box(Rect position, string text) { Record("Box", position, text); }
		public static bool Button(Rect position, string text) { return Clicked(Record("Button", position, text)); }
		public static bool Button(Rect position, string text, GUIStyle style) { return Button(position, text); }
		public static bool Button(Rect position, GUIContent content, GUIStyle style) { return Button(position, content.text); }

		/// <summary>
		/// Only shifts the origin of later calls, and the texture argument is ignored; Unity also
		/// clips drawing inside the group to the group's rect.
		/// </summary>
		public static void BeginGroup(Rect position, Texture image)
		{
			offsets.Push(offset);
			offset = new Vector2(offset.x + position.x, offset.y + position.y);
		}
		public static void EndGroup() { offset = offsets.Pop(); }
		/// <summary>
		/// Returns the scroll position it was given and ignores the view rect; Unity returns the
		/// position as the user scrolled it and draws scrollbars.
		/// </summary>
		public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
		{
			offsets.Push(offset);
			offset = new Vector2(offset.x + position.x - scrollPosition.x, offset.y + position.y - scrollPosition.y);
			return scrollPosition;
		}
		public static void EndScrollView() { offset = offsets.Pop(); }
	}

	public static class GUILayout
	{
		/// <summary>Buttons stack from the top left, 200 by 20 each.</summary>
		public static bool Button(string text)
		{
			Rect r = new Rect(0, GUI.layoutY, 200, 20);
			GUI.layoutY += 20;
			return GUI.Button(r, text);
		}
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawIcon(Vector3 center, string name) { }
		public static void DrawSphere(Vector3 center, float radius) { }
		public static void DrawLine(Vector3 from, Vector3 to) { }
	}
}
