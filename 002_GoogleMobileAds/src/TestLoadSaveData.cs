using UnityEngine;
using System.Collections.Generic;
using Stores.Tools.Xml;

public class TestLoadSaveData : MonoBehaviour {

	private WaveEnemyInfo waveInfo;
	
	private List<Level> levelsLeft;
	
	void Start () {
		
		waveInfo = new WaveEnemyInfo();
	}
	
	void Update () {
	
	}
}
