/*
 * Draws the title screen: a full-screen background and four buttons that load scenes by build
 * index, the tutorial at 1 and levels at 2 to 4.
 */
using UnityEngine;

[System.Serializable]
public class MainMenu : MonoBehaviour {	
	public Texture2D vTexture;
	
	public void OnGUI () {
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), vTexture, ScaleMode.StretchToFill, false);
		// The buttons are 90 wide at 100-pixel steps, so they sit in one row with 10-pixel gaps.
		if (GUI.Button(new Rect(Screen.width / 2 -200, 200, 90, 50), "Tutorial")) {
			Application.LoadLevel(1);
		}
		if (GUI.Button(new Rect(Screen.width / 2 -100, 200, 90, 50), "Level 1")) {
			Application.LoadLevel(2);
		}
		if (GUI.Button(new Rect(Screen.width / 2, 200, 90, 50), "Level 2")) {
			Application.LoadLevel(3);
		}
		if (GUI.Button(new Rect(Screen.width / 2 + 100, 200, 90, 50), "Level 3")) {
			Application.LoadLevel(4);
		}
	}
	
	
	public void Main () {
	}
}
