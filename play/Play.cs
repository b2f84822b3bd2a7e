// The start: does the Unity host's part for src/. It builds the scenes that MainMenu numbers, runs
// the frames, takes the player's clicks, buttons and keys as typed commands and prints the screen.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Play {
	public static void Main() {
		fStart();
		Console.Write(fScreen());
		string vLine;
		while ((vLine = Console.ReadLine()) != null && vLine.Trim() != "quit")
			Console.Write(fCommand(vLine));
	}

	public static void fStart() {
		Engine.vBuild = fScene;
		Engine.Load(0);
	}

	// 0 the menu, 1 the tutorial on Level 1's layout, 2 to 4 Level 1 to Level 3.
	public static List<GameObject> fScene(int vLevel) {
		List<GameObject> s = new List<GameObject>();
		if (vLevel == 0) {
			// The menu's art is missing: a blank placeholder.
			fAdd(s, "Menu").AddComponent<MainMenu>().vTexture = new Texture2D();
			return s;
		}
		GameObject vCamera = fAdd(s, "Main Camera", "MainCamera");
		Scripthandler vSH = vCamera.AddComponent<Scripthandler>();
		vSH.vMoney = new int[3];
		vSH.vPlanets = new int[3];
		vCamera.AddComponent<AudioSource>();
		fAdd(s, "Background").AddComponent<Deselector>();
		fAdd(s, "AI 1").AddComponent<AI>().vColor = 1;
		fAdd(s, "AI 2").AddComponent<AI>().vColor = 2;
		if (vLevel == 1)
			fAdd(s, "Tutorial").AddComponent<Tutorial>();
		// The unit prefabs stay outside the scene.
		GameObject[] vPrefabs = new GameObject[3];
		for (int i = 0; i < 3; i++) {
			vPrefabs[i] = new GameObject("Unit " + i);
			vPrefabs[i].AddComponent<Unit>();
		}
		// Three start planets, and Level N adds N + 1 neutral ones.
		int vCount = Math.Max(vLevel, 2) + 3;
		for (int i = 0; i < vCount; i++) {
			GameObject go = fAdd(s, "Planet " + i, "Planet");
			float a = 2 * MathF.PI * i / vCount;
			go.transform.position = new Vector3(5 * MathF.Cos(a), 0, 5 * MathF.Sin(a));
			go.AddComponent<Light>();
			Planet p = go.AddComponent<Planet>();
			p.vText = new GameObject("Text " + i);
			p.vText.AddComponent<TextMesh>();
			p.vName = go.name;
			p.vMaxUnits = 20;
			p.vUnits = new int[3];
			p.clone = vPrefabs;
			if (i < 3) {
				p.vStart = true;
				p.vOwner = i;
				p.vUnits[i] = 10;
			}
		}
		return s;
	}

	static GameObject fAdd(List<GameObject> s, string vName, string vTag = "Untagged") {
		GameObject go = new GameObject(vName) { tag = vTag };
		s.Add(go);
		return go;
	}

	// Runs one command's frames; returns what it has to say, then the screen.
	public static string fCommand(string vLine) {
		string[] w = vLine.Trim().Split(' ', 2);
		string vArg = w.Length > 1 ? w[1] : "";
		GameObject vClicked = Engine.vScene.Find(go => go.name == vArg);
		string vSaid = "";
		int n;
		if (w[0] == "button")
			vSaid = fFrame(null, -1, null, vArg);
		else if (w[0] == "click" && vClicked != null)
			fFrame(vClicked, 0, null, null);
		else if (w[0] == "click")
			vSaid = "no object " + vArg + "\n";
		else if (w[0] == "rclick")
			fFrame(null, 1, null, null);
		else if (w[0] == "key")
			fFrame(null, -1, vArg, null);
		else if (w[0] == "wait" && int.TryParse(vArg, out n))
			for (int i = 0; i < n; i++)
				Engine.Frame(null);
		else
			vSaid = "unknown command: " + vLine + "\n";
		return vSaid + fScreen();
	}

	// One frame with the player's input; says a button that was not there.
	static string fFrame(GameObject vClicked, int vMouse, string vKeyUp, string vButton) {
		Input.vMouse = vMouse;
		Input.vKeyUp = vKeyUp;
		GUI.vPressed = vButton;
		Engine.Frame(vClicked);
		string vSaid = GUI.vPressed == null ? "" : "no button " + vButton + "\n";
		Input.vMouse = -1;
		Input.vKeyUp = null;
		GUI.vPressed = null;
		return vSaid;
	}

	// What OnGUI draws, a line a planet, the ships in flight and the sound.
	public static string fScreen() {
		StringBuilder s = new StringBuilder();
		foreach (string vDrawn in Engine.Repaint())
			s.AppendLine(vDrawn);
		foreach (GameObject go in GameObject.FindGameObjectsWithTag("Planet")) {
			Planet p = go.GetComponent<Planet>();
			Color c = go.light.color;
			s.AppendLine(FormattableString.Invariant($"{go.name}: owner {p.vOwner}, shows {p.vText.GetComponent<TextMesh>().text}, ships {p.vUnits[0]}/{p.vUnits[1]}/{p.vUnits[2]}, light {c.r},{c.g},{c.b},{c.a} range {go.light.range}{(p.vSelected ? " selected" : "")}"));
		}
		int vFlying = Engine.vScene.Count(go => go.GetComponent<Unit>() != null);
		if (vFlying > 0)
			s.AppendLine("ships in flight: " + vFlying);
		GameObject vCamera = GameObject.FindWithTag("MainCamera");
		s.AppendLine("sound played " + (vCamera == null ? 0 : vCamera.GetComponent<AudioSource>().vPlayed) + (AudioListener.pause ? ", paused" : ""));
		return s.ToString();
	}
}
