/*
 * Loads the wave table from an XML text asset in Resources and answers per-level questions about
 * it. The constructor deserializes the whole file once into LevelContainer and keeps its list of
 * Level entries. The getters index that list by level number, so entry order in the XML defines
 * which level each entry belongs to.
 */
using UnityEngine;
using System.Collections.Generic;

using System.Xml.Serialization;
using System.IO;

public class WaveEnemyInfo
{
    List<Level> levels;
    // Use this for initialization
    public WaveEnemyInfo()
    {
        string path  = "WaveEnemyInfo";

        LevelContainer levelContainer = LevelContainer.Load(path);
        levels = levelContainer.levels;
    }

    // return num enemy
    public int GetNumEnemyInWave(int level)
    {
        // Level 1 maps to index 0. A level past the end of the list throws, so the XML must hold
        // at least as many entries as the levels requested.
        return levels[level - 1].num;
    }

    public int GetTypeEnemy(int level)
    {
        return levels[level - 1].type;
    }

}


public class Level
{
    public int id;
    public int num;
    public int type;
}

[XmlRoot("levelcontainer")]
public class LevelContainer
{
    [XmlArray("levels"), XmlArrayItem("level")]
    public List<Level> levels = new List<Level>();

    public static LevelContainer Load(string path)
    {
        // Loads the asset named WaveEnemyInfo from a Resources folder and reads the whole text
        // into one StringReader for deserializing.
        TextAsset _xml = Resources.Load(path) as TextAsset;
        XmlSerializer serializer = new XmlSerializer(typeof(LevelContainer));
        using (StringReader stream = new StringReader(_xml.text))
        {
            return serializer.Deserialize(stream) as LevelContainer;
        }
    }
}
