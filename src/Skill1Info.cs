/*
 * Loads skill timings from the XML TextAsset named Skill1 in Resources once, in the constructor;
 * GetTime then returns the time of an entry by list index.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

using UnityEngine;

public class Skill1Info
{
    private List<SkillTime> levels;

    public Skill1Info()
    {
        string filePath = "Skill1";
        levels = Skill1Container.Load(filePath).skill1s;
    }

    public int GetTime(int id)
    {
        // id is a list position, not the entry's id field; an out-of-range value throws.
        return levels[id].time;
    }

    [XmlRoot("skill1")]
    public class Skill1Container
    {
        /// <summary>
        /// Expects a skill1 root with a characters element whose character children each hold id
        /// and time elements.
        /// </summary>
        [XmlArray("characters")]
        [XmlArrayItem("character")]
        public List<SkillTime> skill1s = new List<SkillTime>();

        public static Skill1Container Load(string path)
        {
            var content = Resources.Load(path) as TextAsset;
            XmlSerializer serializer = new XmlSerializer(typeof(Skill1Container));
            using (StringReader reader = new StringReader(content.text))
            {
                Skill1Container container = serializer.Deserialize(reader) as Skill1Container;
                reader.Close();
                return container;
            }
        }
    }

    public class SkillTime
    {
        public int id;
        public int time;
    }

}
