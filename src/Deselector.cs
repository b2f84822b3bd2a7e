/*
 * Clears the player's selection on any right click or a left click on this object by emptying the
 * shared selection and unflagging every planet.
 */
using UnityEngine;

[System.Serializable]
public class Deselector : MonoBehaviour {
	public GameObject vSHO;
	public Scripthandler vSH;
	public GameObject[] gos;
	
	public void Start () {
		vSHO = GameObject.FindWithTag("MainCamera");
		vSH = vSHO.GetComponent<Scripthandler>();
		gos = GameObject.FindGameObjectsWithTag("Planet");
	}

	public void Update () {
		if (Input.GetMouseButtonDown(1))
			fDeselect();
	}
	
	public void OnMouseDown () {
		fDeselect();
	}
	
	public void fDeselect() {
		vSH.vSelected = null;
		foreach(GameObject go in gos) {
			if (go.GetComponent<Planet>().vSelected)
				go.light.range = go.light.range - 1;
			go.GetComponent<Planet>().vSelected = false;
		}
	}
	
	public void Main () {
		gos = GameObject.FindGameObjectsWithTag("Planet");
	}
}
