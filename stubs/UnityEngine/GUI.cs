// Stand-in for the Unity 4 engine, not Unity's code: immediate-mode GUI that records what each OnGUI pass drew.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

	public class GUIStyle { }

	/// <summary>The stand-in's own: one thing drawn in an OnGUI pass.</summary>
	public class GUIDrawn
	{
		public string kind;
		public Rect rect;
		public string text;
		public Texture texture;
		public float alpha;
		public override string ToString() { return kind + " " + (text ?? (texture == null ? "" : texture.name)) + " " + rect; }
	}

	public static class GUI
	{
		public static Color color = Color.white;

		/// <summary>The stand-in's own: what the last OnGUI pass drew, in order.</summary>
		public static List<GUIDrawn> drawn = new List<GUIDrawn>();

		internal static List<GUIDrawn> pass = new List<GUIDrawn>();
		internal static Vector2? click;

		internal static void BeginPass()
		{
			color = Color.white;
			pass = new List<GUIDrawn>();
		}

		internal static void EndPass()
		{
			drawn = pass;
			click = null;
		}

		static void Record(string kind, Rect rect, string text, Texture texture)
		{
			pass.Add(new GUIDrawn { kind = kind, rect = rect, text = text, texture = texture, alpha = color.a });
		}

		public static void Label(Rect position, string text) { Record("Label", position, text, null); }
		public static void Label(Rect position, string text, GUIStyle style) { Record("Label", position, text, null); }

		/// <summary>True in the pass of a click inside it; the first button under the click takes it.</summary>
		public static bool Button(Rect position, string text)
		{
			Record("Button", position, text, null);
			if (click.HasValue && position.Contains(click.Value))
			{
				click = null;
				return true;
			}
			return false;
		}

		public static bool Button(Rect position, string text, GUIStyle style) { return Button(position, text); }

		public static void DrawTexture(Rect position, Texture image) { Record("Texture", position, null, image); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { DrawTexture(position, image); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend) { DrawTexture(position, image); }
		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { DrawTexture(position, image); }
	}
}
