// Stand-in for the Unity engine's (UnityEngine) input, screen, time, log, application and
// immediate-mode GUI. Input and the wheel are set by the host between frames; GUI records what it
// draws, in order, so that the host can print the last frame.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode { Return, F1, F2, UpArrow, DownArrow, LeftArrow, RightArrow, LeftShift, RightShift, W, A, S, D }

	public static class Input
	{
		public static Vector3 mousePosition;
		internal static readonly HashSet<string> presos = new HashSet<string>(), descidos = new HashSet<string>(), subidos = new HashSet<string>();
		internal static float roda;

		// B: mouse0, mouse1 or a KeyCode name, in any case.
		public static void Press(string b) { presos.Add(b.ToLower()); descidos.Add(b.ToLower()); }
		public static void Release(string b) { presos.Remove(b.ToLower()); subidos.Add(b.ToLower()); }
		public static void Wheel(float d) => roda = d;

		public static bool GetKey(string nome) => presos.Contains(nome.ToLower());
		public static bool GetKey(KeyCode k) => GetKey(k.ToString());
		public static bool GetKeyDown(KeyCode k) => descidos.Contains(k.ToString().ToLower());
		public static bool GetMouseButton(int b) => presos.Contains("mouse" + b);
		public static bool GetMouseButtonDown(int b) => descidos.Contains("mouse" + b);
		public static bool GetMouseButtonUp(int b) => subidos.Contains("mouse" + b);
	}

	public enum EventType { Repaint, ScrollWheel }

	public class Event
	{
		public EventType type;
		public Vector2 delta;
		public static Event current => Input.roda != 0 ? new Event { type = EventType.ScrollWheel, delta = new Vector2(0, Input.roda) } : new Event();
	}

	public static class Screen
	{
		public static int width => 800;
		public static int height => 600;
	}

	public static class Time
	{
		public static float timeScale = 1, time;
		public static float fixedDeltaTime => 0.02f;
		public static float deltaTime => 0.02f * timeScale;
	}

	public static class Debug
	{
		public static void Log(object mensagem) => Console.WriteLine(mensagem);
	}

	public static class Application
	{
		public static int loadedLevel { get; internal set; }
		internal static int? proximo;

		public static void LoadLevel(int n) => proximo = n;
		// The game portal's page is not here: its calls are printed.
		public static void ExternalCall(string funcao, params object[] args) => Console.WriteLine(funcao + "(" + string.Join(", ", args) + ")");
		public static void ExternalEval(string script) => Console.WriteLine(script);
	}

	public static class GUI
	{
		public static GUISkin skin;
		// What OnGUI drew this frame: text, or the texture's name.
		public static readonly List<string> drawn = new List<string>();

		public static void Box(Rect r, string texto) { if (texto != "") drawn.Add(texto); }
		public static void Label(Rect r, string texto) => drawn.Add(texto);
		public static void DrawTexture(Rect r, Texture2D t) => drawn.Add(t.name);

		public static bool Button(Rect r, string texto)
		{
			drawn.Add(texto);
			return Input.GetMouseButtonUp(0) && r.Contains(Input.mousePosition.x, Screen.height - Input.mousePosition.y);
		}
	}
}
