/*
 * Holds one planet's unit counts per player, its owner, factories and production timer, and drives
 * them each frame. It spins, shows the owner's count and colour, works out the owner again from
 * the counts and, if owned, produces units and money. Clicks select a player-owned planet through
 * the camera's Scripthandler and send half its units to another planet. fSend spawns Unit objects,
 * and their landing calls fBattle here. The bottom panel lets the player buy factories.
 */
using UnityEngine;

[System.Serializable]
public class Planet : MonoBehaviour {
	public int vOwner;
	public GameObject vText;
	public string vName;
	public bool vStart;
	public int vMaxUnits;
	/// <summary>
	/// Indexed by player 0 to 2; the owner index -1 means neutral.
	/// </summary>
	public int[] vUnits;

	public bool vSelected;
	public int vRotationSpeed;
	public int vBuildings;
	public GameObject vSHO;
	public Scripthandler vSH;
	public int vHalf;
	public GameObject[] clone;
	public int vPower;
	public int vHP;
	public int vMoney;
	public int vCounterInt;
	public int vCounter;
	public Color color0 = new Color(0, 0.5F, 1, 1);
	public Color color1 = new Color(0.5F, 1, 0, 1);
	public Color color2 = new Color(1, 0.7F, 0, 1);
	public Color color3 = new Color(0.5F, 0.5F, 0.5F, 0.2F);
	
	public void Awake () {
		vSelected = false;
		vRotationSpeed = 5;

		// Only non-start planets are emptied and made neutral; the counters below are reset either
		// way.
		if (vStart == false) {
			vOwner = -1;
			vUnits[0] = 0;
			vUnits[1] = 0;
			vUnits[2] = 0;
			vCounterInt = 1000;
			vCounter = 1000;
		}
		vBuildings = 0;
		
		vSHO = GameObject.FindWithTag("MainCamera");
		vSH = vSHO.GetComponent<Scripthandler>();
		vPower = 1;
		vHP = 1;
		vCounterInt = 1000;
		vCounter = 1000;
	}

	public void Update() {
		transform.Rotate(Vector3.up * Time.deltaTime * vRotationSpeed);
		if (vOwner == 0) {
			vText.GetComponent<TextMesh>().text = vUnits[0].ToString();
			gameObject.light.color = color0;
		}
		else if (vOwner == 1) {
			vText.GetComponent<TextMesh>().text = vUnits[1].ToString();
			gameObject.light.color = color1;
		}
		else if (vOwner == 2) {
			vText.GetComponent<TextMesh>().text = vUnits[2].ToString();
			gameObject.light.color = color2;
		}
		else {
			vText.GetComponent<TextMesh>().text = "0";
			gameObject.light.color = color3;
		}
		fOwnCheck();
		if (vOwner != -1)
			fManufacture();
	}
	
	public void OnGUI() {
		if (vSelected && vOwner == 0) {
			GUI.Box(new Rect(0, Screen.height - 100, Screen.width, 100), string.Empty);
			GUI.Label( new Rect( 15 , Screen.height - 90, 200, 20), vName);
			GUI.Label(new Rect(15, Screen.height - 70, 200, 20), "Factories: "+vBuildings);
			GUI.Label(new Rect(15, Screen.height - 50, 200, 20), "Production speed: "+vCounterInt);
			GUI.Label(new Rect(15, Screen.height - 30, 200, 20), "Income: "+vBuildings*10);
			GUI.Label(new Rect(Screen.width - 200, Screen.height - 90, 200, 20), "Player Money: " + vSH.vMoney[0] + " $");
		
			// Buying is possible only while this planet is selected and owned by player 0, so
			// fBuyFac charges vMoney[0] here.
			if (GUI.Button(new Rect(200, Screen.height - 90, 80, 80), "Buy factory \n1000$")) {
				fBuyFac();
			}
		}
	}

	public void fBuyFac() {
		if (vSH.vMoney[vOwner] >= 1000) {
			vSH.vMoney[vOwner] = vSH.vMoney[vOwner] - 1000;
			vBuildings = vBuildings + 1;
			// Each factory cuts 25 frames from the production interval, floored at 1: 1000 becomes
			// 975, and after 40 factories it reaches 1 and stays there.
			vCounterInt -= 25;
			if (vCounterInt < 1)
				vCounterInt = 1;
		}
	}
	
	public void OnMouseDown() {
		// First click: nothing selected and this is a player planet with units, so it becomes the
		// selection.
		if (vSH.vSelected == null && vOwner == 0 && vUnits[0] > 0) {	
			vSelected = true;
			vSH.vSelected = gameObject;
			gameObject.light.range = gameObject.light.range + 1;
		}
		// A later click on a different planet sends player 0's units from the selected planet
		// here. The selection stays set until it is cleared.
		if (vSH.vSelected != gameObject && vSH.vSelected != null) {
			vHalf = vSH.vSelected.GetComponent<Planet>().vUnits[0] / 2;
			vSH.vSelected.GetComponent<Planet>().vHalf = vHalf;
			vSH.vSelected.GetComponent<Planet>().fSend(0, gameObject);
		}
	}
	
	public void fSend (int vC, GameObject vTarget) {
		// Integer halving, so 7 units send 3 ships and 1 unit sends none.
		vHalf = vUnits[vC] / 2;
		for (int i = 0; i < vHalf; i++) {
			GameObject go = Instantiate(clone[vOwner], transform.position, transform.rotation) as GameObject;
			go.GetComponent<Unit>().vColor = vC;
			go.GetComponent<Unit>().vPower = vPower;
			go.GetComponent<Unit>().vTarget = vTarget;
			vUnits[vC] = vUnits[vC] - 1;
		}

	}
	
	/// <summary>
	/// Unit.fLand has already added the arriving ship. For player 0, vAm units of the first enemy
	/// found are removed with one of its own. For players 1 and 2, each of the vAm steps removes
	/// one unit from each side. Example: player 1 lands with power 1 on {5,1,0}, which gives
	/// {4,0,0}.
	/// </summary>
	public void fBattle(int vOwn, int vAm) {
		if (vOwn == 0) {
			if (vUnits[1] > 0) {
				for (int i = 0; i < vAm; i++) {
					vUnits[1] = vUnits[1] - 1;
				}
				vUnits[vOwn] = vUnits[vOwn] - 1;
			}
			else if (vUnits[2] > 0) {
				for (int i = 0; i < vAm; i++) {
					vUnits[2] = vUnits[2] - 1;
				}
				vUnits[vOwn] = vUnits[vOwn] - 1;
			}
		}
		if (vOwn == 1) {
			if (vUnits[0] > 0) {
				for (int i = 0; i < vAm; i++) {
					vUnits[0] = vUnits[0] - 1;
					vUnits[vOwn] = vUnits[vOwn] - 1;
				}
			}
			else if (vUnits[2] > 0) {
				for (int i = 0; i < vAm; i++) {
					vUnits[2] = vUnits[2] - 1;
					vUnits[vOwn] = vUnits[vOwn] - 1;
				}
			}
		}
		if (vOwn == 2) {
			if (vUnits[1] > 0) {
				for (int i = 0; i < vAm; i++) {
					vUnits[1] = vUnits[1] - 1;
					vUnits[vOwn] = vUnits[vOwn] - 1;
				}
			}
			else if (vUnits[0] > 0) {
				for (int i = 0; i < vAm; i++) {
					vUnits[0] = vUnits[0] - 1;
					vUnits[vOwn] = vUnits[vOwn] - 1;
				}
			}
		}
	}
	
	/// <summary>
	/// When two or more players have units, no condition matches and the owner stays as it was.
	/// </summary>
	public void fOwnCheck() {
		if (vUnits[1] == 0 && vUnits[2] == 0 && vUnits[0] > 0)
			vOwner = 0;
		if (vUnits[0] == 0 && vUnits[2] == 0 && vUnits[1] > 0)
			vOwner = 1;		
		if (vUnits[1] == 0 && vUnits[0] == 0 && vUnits[2] > 0)
			vOwner = 2;
		if (vUnits[1] == 0 && vUnits[2] == 0 && vUnits[0] == 0)
			vOwner = -1;
	}
	
	/// <summary>
	/// The counter runs only below the cap and fires below zero, so one unit takes vCounterInt+1
	/// frames: 1001 at 1000. Each unit also pays vBuildings*10 to the owner.
	/// </summary>
	public void fManufacture() {
		if (vUnits[vOwner] < vMaxUnits)
			vCounter--;
		if (vCounter < 0) {
			vUnits[vOwner] = vUnits[vOwner] + 1;
			vCounter = vCounterInt;
			vSH.vMoney[vOwner] = vSH.vMoney[vOwner] + vBuildings*10;
		}
	}
	
	public void Main () {
	}
}
