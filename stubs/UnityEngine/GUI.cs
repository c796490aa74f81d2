// Stand-in for Unity's immediate-mode GUI: controls, clicks, text focus and the screen record.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum EventType { MouseDown, MouseUp, KeyDown, Repaint, Used }
	public enum ScaleMode { StretchToFill }

	public sealed class Event
	{
		public EventType type;
		internal Vector2 mousePosition;
		internal string text;

		internal Event(EventType type) { this.type = type; }

		public static Event current { get; internal set; }

		public void Use() { type = EventType.Used; }
	}

	public sealed class GUIStyleState
	{
		public Texture2D background;
	}

	public sealed class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();

		/// <summary>
		/// The style name is ignored and a fresh empty style is returned, unlike Unity, which looks
		/// the name up in the current skin.
		/// </summary>
		public static implicit operator GUIStyle(string name) { return new GUIStyle(); }
	}

	// One control or GUITexture drawn in the last Repaint, with its rect in screen pixels from the top-left.
	internal struct Drawn
	{
		internal string kind, texture, text;
		internal Rect rect;

		public override string ToString()
		{
			return kind + " " + rect + (texture != null ? " " + texture : "") + (text != null ? " \"" + text + "\"" : "");
		}
	}

	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;
		internal static List<Drawn> screen = new List<Drawn>();
		internal static string focused;
		static string nextName;

		internal static void Pass(List<MonoBehaviour> behaviours)
		{
			foreach (MonoBehaviour b in behaviours)
				if (b && b.started)
				{
					matrix = Matrix4x4.identity;
					Engine.Send(b, "OnGUI", null);
				}
		}

		internal static void Record(string kind, Rect rect, Texture texture, string text)
		{
			if (Event.current.type == EventType.Repaint)
				screen.Add(new Drawn { kind = kind, rect = rect, texture = texture != null ? texture.name : null, text = text });
		}

		static bool Hit(Rect position, EventType type)
		{
			Event e = Event.current;
			if (e.type != type || !position.Contains(matrix.Inverse(e.mousePosition))) return false;
			e.Use();
			return true;
		}

		public static bool Button(Rect position, string text, GUIStyle style)
		{
			return Button(position, (Texture)null, style);
		}

		public static bool Button(Rect position, Texture image, GUIStyle style)
		{
			Record("Button", matrix.Apply(position), image ?? style.normal.background, null);
			Hit(position, EventType.MouseDown);
			// A release inside the rect counts as a click even when the press began elsewhere,
			// unlike Unity, which needs the press on the same button.
			return Hit(position, EventType.MouseUp);
		}

		public static void Box(Rect position, string text, GUIStyle style)
		{
			Record("Box", matrix.Apply(position), style.normal.background, null);
		}

		public static void Box(Rect position, Texture image, GUIStyle style)
		{
			Record("Box", matrix.Apply(position), image, null);
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode = ScaleMode.StretchToFill)
		{
			Record("DrawTexture", matrix.Apply(position), image, null);
		}

		public static void SetNextControlName(string name)
		{
			nextName = name;
		}

		public static string GetNameOfFocusedControl()
		{
			return focused ?? "";
		}

		public static string TextField(Rect position, string text, GUIStyle style)
		{
			string name = nextName;
			nextName = null;
			Record("TextField", matrix.Apply(position), null, text);
			if (Hit(position, EventType.MouseDown)) focused = name;
			if (Event.current.type == EventType.KeyDown && name != null && name == focused)
			{
				text += Event.current.text;
				Event.current.Use();
			}
			return text;
		}
	}
}
