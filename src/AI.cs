/*
 * Runs a computer player whose index is vColor. Every vCounterInt frames it checks each planet it
 * owns. Any such planet holding more than half its unit cap sends half its units toward the first
 * planet in the list that it does not own.
 */
using UnityEngine;

[System.Serializable]
public class AI : MonoBehaviour {
	public int vColor;
	public GameObject[] gos;
	public GameObject[] gob;
	public GameObject vTarget;
	public int vCounterInt;
	public int vCounter;
	
	public void Start () {
		vCounterInt = 100;
		vCounter = vCounterInt;
	}
	
	public void Update () {
		vCounter--;
		if (vCounter <= 0) {
			fSendOut();
			vCounter = vCounterInt;
		}
	}
	
	public void fSendOut () {
		foreach(GameObject go in gos) {
			if (go.GetComponent<Planet>().vOwner == vColor && go.GetComponent<Planet>().vUnits[vColor] > go.GetComponent<Planet>().vMaxUnits / 2) {
				fFindTarget();
				go.GetComponent<Planet>().fSend(vColor, vTarget);
			}
		}
	}
	
	public void fFindTarget () {
		foreach(GameObject go in gob) {
			if (go.GetComponent<Planet>().vOwner != vColor) {
				vTarget = go;
				break;
			}
		}
	}
	
	public void Awake () {
		gos = GameObject.FindGameObjectsWithTag("Planet");
		gob = gos;
	}
}
