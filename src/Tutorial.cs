/*
 * Shows the how-to-play banner at the top until OK is pressed. That sets vState to 1, and OnGUI
 * then stops drawing it, since nothing here sets it back.
 */
using UnityEngine;

[System.Serializable]
public class Tutorial : MonoBehaviour {
	public int vState;
	
	public void OnGUI () {
		if (vState == 0) {
			GUI.Box(new Rect( 0, 0, Screen.width, 100),
			"How to play: Click on any owned planet to select it. Click anywhere on the background or rightclick to deselect.\n"+
			"Click on any planet with a planet already selected to send half of the stationed ships.\n"+
			"You win when no enemy has a planet left. You lose if you have no planets left.\n"+
			"Press M to mute music.");
			if (GUI.Button(new Rect( 0, 100, Screen.width, 20), "OK")) {
				vState = 1;
			}
		}
	}
		
	public void Main () {

	}
}
