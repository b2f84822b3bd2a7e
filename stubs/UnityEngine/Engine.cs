// Stand-in for the Unity engine: the host's loop, input, GUI and sound that src/ calls, and the
// least that play/ needs to drive them. It is not Unity; see README.md.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	// The host: the loaded scene, scene loading and the frame.
	public static class Engine {
		// Builds scene n's objects; play/ sets it.
		public static Func<int, List<GameObject>> vBuild;
		public static List<GameObject> vScene = new List<GameObject>();
		internal static List<GameObject> vDestroyed = new List<GameObject>();
		internal static int vLoad = -1;

		// Awake of every behaviour, for all objects before any Start.
		public static void Load(int vLevel) {
			vScene = vBuild(vLevel);
			foreach (GameObject go in vScene.ToList())
				Wake(go);
		}

		internal static void Wake(GameObject go) {
			foreach (MonoBehaviour b in go.vComponents.OfType<MonoBehaviour>())
				b.SendMessage("Awake");
		}

		static List<MonoBehaviour> Behaviours(IEnumerable<GameObject> vObjects) {
			return vObjects.SelectMany(go => go.vComponents.OfType<MonoBehaviour>()).ToList();
		}

		static void Begin(MonoBehaviour b) {
			if (!b.vStarted) {
				b.vStarted = true;
				b.SendMessage("Start");
			}
		}

		// One frame: OnMouseDown of the clicked object, Update, then OnGUI; destroyed objects leave
		// and a scene asked for is loaded at its end.
		public static void Frame(GameObject vClicked) {
			foreach (MonoBehaviour b in Behaviours(vScene))
				Begin(b);
			if (vClicked != null)
				foreach (MonoBehaviour b in Behaviours(new[] { vClicked }))
					b.SendMessage("OnMouseDown");
			foreach (MonoBehaviour b in Behaviours(vScene)) {
				Begin(b);
				b.SendMessage("Update");
			}
			Repaint();
			vScene.RemoveAll(vDestroyed.Contains);
			vDestroyed.Clear();
			if (vLoad >= 0) {
				int n = vLoad;
				vLoad = -1;
				Load(n);
			}
		}

		// One OnGUI pass of every behaviour; returns what it drew, in order.
		public static List<string> Repaint() {
			GUI.vDrawn = new List<string>();
			foreach (MonoBehaviour b in Behaviours(vScene))
				b.SendMessage("OnGUI");
			return GUI.vDrawn;
		}
	}

	public static class Application {
		// The scene is replaced at the end of the frame.
		public static void LoadLevel(int index) {
			Engine.vLoad = index;
		}
	}

	// The player's input of this frame; play/ sets it.
	public static class Input {
		public static int vMouse = -1;
		public static string vKeyUp;

		public static bool GetMouseButtonDown(int button) {
			return button == vMouse;
		}

		public static bool GetKeyUp(string name) {
			return name == vKeyUp;
		}
	}

	public static class GUI {
		// The text a button pressed in this frame starts with; play/ sets it.
		public static string vPressed;
		internal static List<string> vDrawn = new List<string>();

		public static void DrawTexture(Rect position, Texture2D image, ScaleMode scaleMode, bool alphaBlend) {
			vDrawn.Add("[texture]");
		}

		public static void Box(Rect position, string text) {
			vDrawn.Add(text.Replace('\n', ' '));
		}

		public static void Label(Rect position, string text) {
			Box(position, text);
		}

		// True for the first button drawn whose text starts with the pressed text.
		public static bool Button(Rect position, string text) {
			Box(position, "[button] " + text);
			if (vPressed == null || !text.StartsWith(vPressed, StringComparison.Ordinal))
				return false;
			vPressed = null;
			return true;
		}
	}

	public enum ScaleMode {
		StretchToFill
	}

	public static class Screen {
		public static int width = 1024;
		public static int height = 768;
	}

	public static class Time {
		public static float deltaTime { get { return 0.02f; } }
	}

	public static class AudioListener {
		// Stays across scenes.
		public static bool pause;
	}
}
