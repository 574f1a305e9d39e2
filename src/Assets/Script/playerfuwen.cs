/*
 * Attaches a component whose Start and Update do nothing.
 */
using UnityEngine;

public class playerfuwen : MonoBehaviour {
	void Start () {
		
	}
	
	void Update () {
		
	}
}
