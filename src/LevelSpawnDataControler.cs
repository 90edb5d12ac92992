/*
 * Picks enemy types for one level while counting how often each type has been returned, so random
 * choices respect per-type quotas. Callers pass the total n and quotas n1 (and n2); once a quota
 * is used up, only the remaining types are chosen.
 */
using UnityEngine;

public class LevelSpawnDataControler
{

    public int numLevel;
    public int numEnemyInLevel;

    /// <summary>
    /// Running counts per slot since construction; nothing here resets them between calls.
    /// </summary>
    private int countType1, countType2, countType3;

    public LevelSpawnDataControler(int numLevel, int numEnemyInLevel)
    {
        this.numLevel = numLevel;
        this.numEnemyInLevel = numEnemyInLevel;
        countType1 = 0;
        countType2 = 0;
        countType3 = 0;
    }

    public int GetRandomTypeInTwo(int type1, int type2, int n, int n1)
    {
        // Quotas are n1 for type1 and n - n1 for type2, checked before the 40/60 random pick; e.g.
        // n 5, n1 2: after two type1 results every later call returns type2.
        if (countType1 >= n1)
        {
            countType2++;
            return type2;
        }
        if (countType2 >= n - n1)
        {
            countType1++;
            return type1;
        }
        float x = 0.4f;
        float v = Random.value;
        if (v < x)
        {
            countType1++;
            return type1;
        }
        else
        {
            countType2++;
            return type2;
        }
    }

    public int GetRandomTypeInThree(int type1, int type2, int type3, int n, int n1, int n2)
    {
        // n3 is the type3 quota. When one quota is full, GetRandomInTwoNumber picks between the
        // other two with a 60/40 bias toward its first argument; otherwise the split is 30/30/40.
        int n3 = n - n1 - n2, result;
        float v = Random.value;
        if (countType1 >= n1)
        {
            if (countType2 >= n2)
            {
                countType3++;
                return type3;
            }
            else
            {
                result = GetRandomInTwoNumber(type2, type3);
                if (result == type2)
                    countType2++;
                else
                    countType3++;
                return result;
            }
        }
        if (countType2 >= n2)
        {
            if (countType3 >= n3)
            {
                countType1++;
                return type1;
            }
            else
            {
                result = GetRandomInTwoNumber(type1, type3);
                if (result == type1)
                    countType1++;
                else
                    countType3++;
                return result;
            }
        }
        if (countType3 >= n3)
        {
            if (countType1 >= n1)
            {
                countType2++;
                return type2;
            }
            else
            {
                result = GetRandomInTwoNumber(type1, type2);
                if (result == type1)
                    countType1++;
                else
                    countType2++;
                return result;
            }
        }
        if (v < 0.3f)
        {
            countType1++;
            return type1;
        }
        if (v < 0.6f)
        {
            countType2++;
            return type2;
        }
        countType3++;
        return type3;
    }

    public int GetRandomInTwoNumber(int n1, int n2)
    {
        // Returns n1 when Random.value exceeds 0.4, about 60% of the time.
        if (Random.value > 0.4f)
        {
            return n1;
        }
        return n2;
    }
}
