using UnityEngine;

public class LevelSpawnDataControler
{

    public int numLevel;
    public int numEnemyInLevel;

    private int temp1, temp2, temp3;

    public LevelSpawnDataControler(int numLevel, int numEnemyInLevel)
    {
        this.numLevel = numLevel;
        this.numEnemyInLevel = numEnemyInLevel;
        temp1 = 0;
        temp2 = 0;
        temp3 = 0;
    }

    public int GetRandomTypeInTwo(int type1, int type2, int n, int n1)
    {
        if (temp1 >= n1)
        {
            temp2++;
            return type2;
        }
        if (temp2 >= n - n1)
        {
            temp1++;
            return type1;
        }
        float x = 0.4f;
        float v = Random.value;
        if (v < x)
        {
            temp1++;
            return type1;
        }
        else
        {
            temp2++;
            return type2;
        }
    }

    public int GetRandomTypeInThree(int type1, int type2, int type3, int n, int n1, int n2)
    {
        int n3 = n - n1 - n2, result;
        float v = Random.value;
        if (temp1 >= n1)
        {
            if (temp2 >= n2)
            {
                temp3++;
                return type3;
            }
            else
            {
                result = GetRandomInTwoNumber(type2, type3);
                if (result == type2)
                    temp2++;
                else
                    temp3++;
                return result;
            }
        }
        if (temp2 >= n2)
        {
            if (temp3 >= n3)
            {
                temp1++;
                return type1;
            }
            else
            {
                result = GetRandomInTwoNumber(type1, type3);
                if (result == type1)
                    temp1++;
                else
                    temp3++;
                return result;
            }
        }
        if (temp3 >= n3)
        {
            if (temp1 >= n1)
            {
                temp2++;
                return type2;
            }
            else
            {
                result = GetRandomInTwoNumber(type1, type2);
                if (result == type1)
                    temp1++;
                else
                    temp2++;
                return result;
            }
        }
        if (v < 0.3f)
        {
            temp1++;
            return type1;
        }
        if (v < 0.6f)
        {
            temp2++;
            return type2;
        }
        temp3++;
        return type3;
    }

    public int GetRandomInTwoNumber(int n1, int n2)
    {
        if (Random.value > 0.4f)
        {
            return n1;
        }
        return n2;
    }
}
