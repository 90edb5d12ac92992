using UnityEngine;
using UnityEngine.UI;

public class HealthScript : MonoBehaviour {
	public Text numHealth ;
	// Use this for initialization
	void Start () {
		
		numHealth.text = DataScript.Instance.GetNumItemHealth ()+"";
	}
	
	// Update is called once per frame
	void Update () {
		numHealth.text = DataScript.Instance.GetNumItemHealth ()+"";
	}
}
