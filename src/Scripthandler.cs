/*
 * Holds match-wide state: the selected planet, money for each player, and the win status. Each
 * frame it counts the planets each player owns, and it shows a win or lose box with a button back
 * to the menu. It also plays a sound on left click and toggles all audio with M.
 */
using UnityEngine;

[System.Serializable]
public class Scripthandler : MonoBehaviour {
	public GameObject vSelected;
	public int[] vMoney;
	public GameObject[] gos;
	public int[] vPlanets;
	public int vWinStatus;
	
	public void Start () {
		vSelected = null;
		// vMoney and vPlanets are used as three slots and must have at least three elements.
		vMoney[0] = 1000;
		vMoney[1] = 1000;
		vMoney[2] = 1000;
		vWinStatus = 0;
	}
	
	public void Update () {
		fWinCheck();
		
		if (Input.GetMouseButtonDown(0))
			audio.Play();
		if (Input.GetKeyUp("m")) {
			// Pausing the listener mutes every audio source, not only this one.
			AudioListener.pause = !AudioListener.pause;
		}
		
	}
	
	public void fWinCheck () {
		    vPlanets[0] = 0;
			vPlanets[1] = 0;
			vPlanets[2] = 0;
			// Neutral planets are skipped. Each owner's slot counts the planets it holds.
			foreach (GameObject go in gos) {
				if (go.GetComponent<Planet>().vOwner != -1)
					vPlanets[go.GetComponent<Planet>().vOwner] = vPlanets[go.GetComponent<Planet>().vOwner] + 1;
			}
			// Lose is checked first. If nobody owns a planet, the win check runs last and leaves
			// 1.
			if (vPlanets[0] == 0) {
				vWinStatus = 2;
			}
			if (vPlanets[1] == 0 && vPlanets[2] == 0) {
				vWinStatus = 1;
			}
	}

	public void OnGUI () {
		if (vWinStatus == 1) {
			GUI.Box(new Rect( Screen.width / 2 - 200, Screen.height / 2 - 100, 400, 200), string.Empty);
			GUI.Label(new Rect( Screen.width / 2 - 100, Screen.height / 2 - 100, 400, 200), "Congratulations!\n\nYou win!");
			if (GUI.Button(new Rect( Screen.width / 2 - 100, Screen.height / 2 + 60, 200, 30), "Main Menu")) {
				Application.LoadLevel(0);
			}
		}

		if (vWinStatus == 2) {
			GUI.Box(new Rect( Screen.width / 2 - 200, Screen.height / 2 - 100, 400, 200), string.Empty);
			GUI.Label(new Rect( Screen.width / 2 - 100, Screen.height / 2 - 100, 400, 200), "Sorry, you lose!");
			if (GUI.Button(new Rect( Screen.width / 2 - 100, Screen.height / 2 + 60, 200, 30), "Main Menu")) {
				Application.LoadLevel(0);
			}
		}
	}
	
	public void Awake () {
		// Planets are gathered once, when the scene loads; the win check counts their owners.
		gos = GameObject.FindGameObjectsWithTag("Planet");
	}
}
