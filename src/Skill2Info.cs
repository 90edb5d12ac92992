/*
 * Loads skill timings from the XML TextAsset named Skill2 in Resources once, in the constructor;
 * GetTime then returns the time of an entry by list index.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

using UnityEngine;

public class Skill2Info
{
    private List<SkillTime> levels;

    public Skill2Info()
    {
        string filePath = "Skill2";
        levels = Skill2Container.Load(filePath).skill2s;
    }

    public int GetTime(int id)
    {
        // id is a list position, not the entry's id field; an out-of-range value throws.
        return levels[id].time;
    }

    [XmlRoot("skill2")]
    public class Skill2Container
    {
        /// <summary>
        /// Expects a skill2 root with a characters element whose character children each hold id
        /// and time elements.
        /// </summary>
        [XmlArray("characters")]
        [XmlArrayItem("character")]
        public List<SkillTime> skill2s = new List<SkillTime>();

        public static Skill2Container Load(string path)
        {
            var content = Resources.Load(path) as TextAsset;
            XmlSerializer serializer = new XmlSerializer(typeof(Skill2Container));
            using (StringReader reader = new StringReader(content.text))
            {
                Skill2Container container = serializer.Deserialize(reader) as Skill2Container;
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
