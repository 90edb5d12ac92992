/*
 * Drives the level loop that spawns enemies beside the player. Update counts the spawn cooldown
 * down, then spawns one enemy per cooldown until counter reaches the level's enemy count. It moves
 * to the next level once numberEnemyKilled equals that count. Enemy types come from the XML table
 * in WaveEnemyInfo for levels up to 17, and from weighted random draws after that or in random
 * mode. GenEnemy, AutoDestroyEnemy and KillEnemy change the two counters that decide when spawning
 * stops and the level advances. NextLevel also sets the pause between levels and spawns bosses,
 * and SetSpeedForEnemy speeds enemies up by level.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Wave
{
    public List<int> enemyInfo;
}

public class Spawner : MonoBehaviour
{
    public Transform[] spawnPoints;
    public GameObject[] enemies;
    private Vector3 spawnPosition;
    /// <summary>
    /// Only the z value is read, and every spawned enemy takes its depth from it.
    /// </summary>
    private Vector3 originalPosition; // used low spawn if need

    /// <summary>
    /// Horizontal distance from the player at which normal enemies appear. Types 6 and 7 use a
    /// random closer distance instead.
    /// </summary>
    public float deltaXSpawn;
    private float deltaXOfSkillObject;

    private Transform player;
    /// <summary>
    /// Number of enemies spawned in the current level. AutoDestroyEnemy lowers it, so an enemy that
    /// leaves the map is replaced.
    /// </summary>
    public int counter;
    public int numberEnemyKilled;

    /// <summary>
    /// Seconds left before the next spawn or level check. Update does nothing else while it is
    /// above zero.
    /// </summary>
    private float spawnCooldown;

    /// <summary>
    /// Speed multipliers for level bands; SetSpeedForEnemy picks one by level, and levels up to 10
    /// send none.
    /// </summary>
    private float normalSpeed = 1f;
    private float fastSpeed1 = 1.2f;
    private float fastSpeed2 = 1.35f;
    private float fastSpeed3 = 1.5f;
    private float fastSpeed4 = 1.65f;

    private float SPAWN_COOLDOWN = 0.5f;
    private float LEVEL_SWITCH_COOLDOWN = 1.5f;

    public WaveEnemyInfo waveEnemyInfo;
    public static Spawner instance;

    private LevelSpawnDataControler currentLevel;

    void Awake()
    {
        instance = this;
        // Building WaveEnemyInfo loads the XML wave table right away, so that table must exist
        // before the first level is spawned.
        waveEnemyInfo = new WaveEnemyInfo();
    }

    // Use this for initialization
    void Start()
    {
        //init level
        currentLevel = new LevelSpawnDataControler(1, 5);
        player = PlayerController.Instance.transform;
        spawnCooldown = SPAWN_COOLDOWN;
        counter = 0;
        // Fixes the z depth used for every spawn; the y value here is not read by GenEnemy.
        originalPosition = new Vector3(transform.position.x,-1.33f,transform.position.z);
    }

    // Update is called once per frame
    void Update()
    {
        //when can not spawn
        if (spawnCooldown > 0)
        {
            // While cooling down, neither spawning nor the level check runs, so each spawn and
            // each level switch is followed by a pause.
            spawnCooldown -= Time.deltaTime;
        }
        else if(counter < currentLevel.numEnemyInLevel)
        {
            // Spawns one enemy, and LevelSpawnEnemy resets the cooldown, so enemies arrive about
            // every 0.5 s until counter reaches the level total.
            LevelSpawnEnemy();
        }
        else if(numberEnemyKilled == currentLevel.numEnemyInLevel)
        {
            // The level advances only when the kill count equals the level total exactly. Enemies
            // removed through AutoDestroyEnemy do not count until a replacement is killed.
            NextLevel();
        }
    }

    public void LevelSpawnEnemy()
    {
        // Random mode skips the XML table entirely and uses the same draws as levels after 17.
        if (DataScript.Instance.IsEnableRandomMode())
        {
            AutoGenEnemy();
            spawnCooldown = SPAWN_COOLDOWN;
        }
        else
        {
            //in init level
            if (currentLevel.numLevel <= 17)
            {
                int type = waveEnemyInfo.GetTypeEnemy(currentLevel.numLevel);
                // Values above 10 hold several candidate types as decimal digits, and ConvertType
                // picks one of them. Values up to 10 are used directly.
                if (type > 10)
                {
                    type = ConvertType(type);
                }
                GenEnemy(type);
                spawnCooldown = SPAWN_COOLDOWN;
            }
            else
            {
                //in random level
                AutoGenEnemy();
                spawnCooldown = SPAWN_COOLDOWN;
            }
        }
        
    }
    public void AutoGenEnemy()
    {
        int type;
        
        // Even levels draw from types 1, 9, 3, 8 and 5 with 20%, 15%, 25%, 15% and 25% chance. For
        // example, 0.5 falls in the 0.35–0.6 band and gives type 3.
        float randomNum = UnityEngine.Random.value;
        if (currentLevel.numLevel % 2 == 0)
        {
            if (randomNum < 0.2f)
            {
                type = 1;
            }
            else if (randomNum < 0.35f)
            {
                type = 9;
            }
            else if (randomNum < 0.6f)
            {
                type = 3;
            }
            else if (randomNum < 0.75f)
            {
                type = 8;
            }
            else
            {
                type = 5;
            }
        }
        else
        {
            // Odd levels draw from types 2, 6, 7, 9 and 4 with 25%, 25%, 15%, 10% and 25% chance.
            // For example, 0.7 gives type 9.
            if (randomNum < 0.25f)
            {
                type = 2;
            }
            else if (randomNum < 0.5f)
            {
                type = 6;
            }
            else if (randomNum < 0.65f)
            {
                type = 7;
            }
            else if (randomNum < 0.75f)
            {
                type = 9;
            }
            else
            {
                type = 4;
            }
        }
        GenEnemy(type);
        
    }
    public void GenEnemy(int type)
    {
        counter++;
        // Side 0 places the enemy to the right of the player and side 1 to the left. Both sides
        // use the height of spawnPoints[0].
        int side = UnityEngine.Random.Range(0, spawnPoints.Length);
        //generate skill object
        if(type == 6 || type == 7)
        {
            // Types 6 and 7 appear 3.5 to 4.2 units from the player rather than at deltaXSpawn.
            deltaXOfSkillObject = UnityEngine.Random.Range(3.5f, 4.2f);
            if (side == 0)
            {
                spawnPosition = new Vector3(player.position.x + deltaXOfSkillObject, spawnPoints[0].position.y, originalPosition.z);
            }
            else if (side == 1)
            {
                spawnPosition = new Vector3(player.position.x - deltaXOfSkillObject, spawnPoints[0].position.y, originalPosition.z);
            }
        }
        else
        {
            if (side == 0)
            {
                spawnPosition = new Vector3(player.position.x + deltaXSpawn, spawnPoints[0].position.y, originalPosition.z);
            }
            else if (side == 1)
            {
                spawnPosition = new Vector3(player.position.x - deltaXSpawn, spawnPoints[0].position.y, originalPosition.z);
            }
        }
        
        // Types are 1-based, so type 1 uses enemies[0]. The rotation comes from the chosen spawn
        // point.
        GameObject newEnemy = Instantiate(enemies[type - 1], spawnPosition, spawnPoints[side].localRotation) as GameObject;
        // The enemy is told which side it came from, as "right" for side 0 and "left" for side 1,
        // so it can face toward the player.
        newEnemy.SendMessage("SetSide", side == 0 ? "right" : "left");
        SetSpeedForEnemy(newEnemy);
    }

    protected void  SetSpeedForEnemy(GameObject newEnemy)
    {
        int level = currentLevel.numLevel;
        // Levels 11–15 get 1.2×, 16–25 get 1.35×, 26–35 get 1.5×, and levels 10 and below keep
        // their prefab speed.
        if(10 < level && level <= 15)
        {
            newEnemy.SendMessage("MulSpeed", fastSpeed1);
        }
        else if (15 < level && level <= 25)
        {
            newEnemy.SendMessage("MulSpeed", fastSpeed2);
        }
        else if (25 < level && level <= 35)
        {
            newEnemy.SendMessage("MulSpeed", fastSpeed3);
        }
        else if (level > 25)
        {
            // Because levels 26–35 match the branch above, this branch is reached only for levels
            // above 35, which get 1.65×.
            newEnemy.SendMessage("MulSpeed", fastSpeed4);
        }
    }

    /// <summary>
    /// Spawns one enemy after a random delay between timeMin and timeMax seconds.
    /// </summary>
    IEnumerator SpawnObject(int type,float timeMin,float timeMax)
    {
        float delay = UnityEngine.Random.Range(timeMin, timeMax);
        yield return new WaitForSeconds(delay);
        GenEnemy(type);
    }

    public void NextLevel()
    {
        numberEnemyKilled = 0;
        int currentLevelNum = currentLevel.numLevel + 1;
        if (currentLevelNum <= 17)
        {
            // Levels 2–17 take their enemy count from the XML table. Level 18 onward draws a
            // random count.
            currentLevel = new LevelSpawnDataControler(currentLevelNum, waveEnemyInfo.GetNumEnemyInWave(currentLevelNum));
        }
        else
        {
            currentLevel = new LevelSpawnDataControler(currentLevelNum, GetNumEnemyRandom(currentLevelNum));
        }
        counter = 0;
        numberEnemyKilled = 0;
        // The pause before a new level shrinks as levels rise: 1.5 s below level 15, 1 s for
        // levels 15–29, and 0.8 s from level 30.
        if(currentLevel.numLevel < 15)
        {
            spawnCooldown = LEVEL_SWITCH_COOLDOWN;
        }
        else if(currentLevel.numLevel < 30)
        {
            spawnCooldown = 1f;
        }
        else
        {
            spawnCooldown = 0.8f;
        }
        
        // A boss is spawned at levels 20, 30, 40 and so on, in addition to the level's normal
        // enemies.
        if (currentLevel.numLevel >= 20 && currentLevel.numLevel % 10 == 0)
        {
            BossSpawner.instance.GenEnemy(1);
        }
        
    }
    //used in pause panel
    public int GetCurrentLevel()
    {
        return currentLevel.numLevel;
    }

    public int ConvertType(int type)
    {
        //in 2 memeber
        if (type < 100)
        {
            // Two-digit types split into tens and units. For example, 23 gives numPart1 = 2 and
            // numPart2 = 3, and a random weight of 1 to 3 is passed along.
            int numPart1 = type / 10;
            int numPart2 = type - numPart1 * 10;
            return currentLevel.GetRandomTypeInTwo(numPart2, numPart1, currentLevel.numEnemyInLevel,UnityEngine.Random.Range(1, 4));
        }
        //in 3 memeber
        else
        {
            int numPart1 = type / 100;
            int numPart2 = (type - numPart1 * 100) / 10;
            int numPart3 = type - numPart1 * 100 - numPart2 * 10;
            // Three-digit types split into hundreds, tens and units. For example, 123 gives 1, 2
            // and 3, passed in reverse with weights of 1–2 and 2–3.
            return currentLevel.GetRandomTypeInThree(numPart3, numPart2, numPart1, currentLevel.numEnemyInLevel, UnityEngine.Random.Range(1, 3),UnityEngine.Random.Range(2,4));
        }
    }
    public int GetNumEnemyRandom(int numLevel)
    {
        if(numLevel < 30)
        {
            // The integer Range excludes its upper bound, so levels below 30 get 7 or 8 enemies
            // and later levels get 10 or 11.
            return UnityEngine.Random.Range(7, 9);
        }else
            return UnityEngine.Random.Range(10, 12);
    }
    public void KillEnemy()
    {
        numberEnemyKilled += 1;
    }

    //auto remove enemy when out map and not dead
    public void AutoDestroyEnemy()
    {
        // Lowering counter lets Update spawn another enemy, so the level still needs its full kill
        // count.
        counter -= 1;
    }

}
