// Stand-in for Unity's engine, written for this project (not Unity's code): the immediate-mode GUI, kept as text (no rendering),
// and the screen, application and log around it.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.StandIn;

namespace UnityEngine
{
	public enum ScaleMode
	{
		StretchToFill, ScaleAndCrop, ScaleToFit
	}

	public class GUIContent
	{
		internal readonly string text;

		public GUIContent(string text) => this.text = text;
	}

	public class Event
	{
		public static Event current { get; } = new Event();

		public KeyCode keyCode => Input.down.FirstOrDefault();
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		internal static List<string> items = new List<string>();

		internal static Vector3? click;

		internal static string typed = string.Empty;

		static Vector3 offset;

		static Rect Draw(string kind, Rect position, string text)
		{
			Rect r = new Rect(position.x + offset.x, position.y + offset.y, position.width, position.height);
			items.Add(kind + " (" + r.x + ", " + r.y + ", " + r.width + ", " + r.height + ") " + text);
			return r;
		}

		public static void Label(Rect position, string text) => Draw("Label", position, text);

		public static void Label(Rect position, GUIContent content) => Draw("Label", position, content.text);

		public static void Box(Rect position, string text) => Draw("Box", position, text);

		public static bool Button(Rect position, string text)
		{
			Rect r = Draw("Button", position, text);
			return click is Vector3 point && r.Contains(point);
		}

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect = 0) => Draw("Texture", position, image?.name);

		/// <summary>
		/// Whatever was typed this frame is appended to every TextField, unlike Unity, where only
		/// the focused field takes keystrokes.
		/// </summary>
		public static string TextField(Rect position, string text)
		{
			text += typed;
			Draw("TextField", position, text);
			return text;
		}

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			Draw("Window", clientRect, text);
			offset = new Vector3(clientRect.x, clientRect.y, 0);
			func(id);
			offset = Vector3.zero;
			return clientRect;
		}

		public static void DragWindow()
		{
		}

		public static void SetNextControlName(string name)
		{
		}

		public static void FocusControl(string name)
		{
		}
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed 1024 by 768 here; Unity reports the real screen or window size.
		/// </summary>
		public static int width => 1024;

		public static int height => 768;

		public static bool fullScreen { get; set; }
	}

	public static class Application
	{
		public static void LoadLevel(string name) =>
			Debug.LogError("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");

		public static void Quit() => Engine.quitAsked = true;
	}

	public static class Debug
	{
		public static void Log(object message) => System.Console.WriteLine(message);

		internal static void LogError(object message) => System.Console.Error.WriteLine(message);
	}
}
