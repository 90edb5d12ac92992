using UnityEngine;

public class ControlTimeScale : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void StopTime()
	{
		Time.timeScale = 0; 
	}
	
	public void ResumeTime()
	{
		Time.timeScale = 1;
	}
}
