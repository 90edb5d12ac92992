/*
 * Component with empty Start and Update hooks; it does nothing.
 */
using UnityEngine;

public class XML : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
