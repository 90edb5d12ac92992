/*
 * Creates a WaveEnemyInfo in Start and does nothing each frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class TestLoadSaveData : MonoBehaviour {

	private WaveEnemyInfo waveInfo;
	
	private List<Level> levelsLeft;
	
	void Start () {
		
		waveInfo = new WaveEnemyInfo();
	}
	
	void Update () {
	
	}
}
