/*
 * Moves a ship toward vTarget at vPower units per second. Within 0.3 it adds itself to the
 * planet's count for its colour, starts fBattle with its power, and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class Unit : MonoBehaviour {
	public int vColor;
	public int vPower;
	public GameObject vTarget;
	public float vDist;
	public int vH;

	public void Update () {
		if (vTarget != null) {
			transform.LookAt(vTarget.transform);
			transform.Translate(Vector3.forward * Time.deltaTime * vPower);
			vDist = Vector3.Distance(vTarget.transform.position, transform.position);
		}
		if (vDist < 0.3f) {
			fLand();
		}
	}
	
	public void fLand () {
		vTarget.GetComponent<Planet>().vUnits[vColor] = vTarget.GetComponent<Planet>().vUnits[vColor] + 1;
		vTarget.GetComponent<Planet>().fBattle(vColor, vPower);
		Destroy(gameObject);
	}

	public void Main () {
	}
}
