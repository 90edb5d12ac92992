/*
 * Spawns a boss next to the player. GenEnemy turns on the red alert and picks a random spawn-point
 * index. Index 0 places the boss deltaXSpawn to the player's right and index 1 to the left, both
 * at spawnPoints[0]'s height. The boss is then sent its side through SendMessage, and the
 * spawner's kill counter is decreased.
 */
using UnityEngine;

public class BossSpawner : MonoBehaviour
{

	public Transform[] spawnPoints;
	public GameObject[] enemies;

	private Vector3 spawnPosition;
	private Vector3 originalPosition;

	//non relative to bigBoss
	public float deltaXSpawn;
	private float deltaXOfSkillObject;

	private Transform player;
	private float spawnCooldown;

	public static BossSpawner instance;

	private LevelSpawnDataControler currentLevel;

	public GameObject redAlert;
	void Awake()
	{
		instance = this;
	}

	void Start()
	{
		player = PlayerController.Instance.transform;
		originalPosition = new Vector3(transform.position.x, -1.33f, transform.position.z);
	}

	//spawning boss
	public void GenEnemy(int type)
	{
		redAlert.SetActive(true);
		int sideN = Random.Range(0, spawnPoints.Length);
				
				//spawn right
		if(sideN == 0)
				{
					spawnPosition = new Vector3(player.position.x + deltaXSpawn, spawnPoints[0].position.y, originalPosition.z);
				}
				//spawn left
				else if(sideN == 1)
				{
					spawnPosition = new Vector3(player.position.x - deltaXSpawn, spawnPoints[0].position.y, originalPosition.z);
				}
		
		// type is 1-based, so type 1 selects enemies[0]; the rotation comes from the chosen spawn
		// point.
		GameObject boss = Instantiate(enemies[type-1], spawnPosition, spawnPoints[sideN].localRotation) as GameObject;

		boss.SendMessage("SetSide", sideN == 0 ? "right" : "left");

		// Lowers Spawner's kill count by one each time a boss spawns.
		Spawner.instance.numberEnemyKilled--;//boss no have to run
	}
}
