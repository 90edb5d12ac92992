/*
 * Loads skill timings from the XML TextAsset named SkillCenter in Resources once, in the
 * constructor; GetTime then returns the time of an entry by list index.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

using UnityEngine;

public class SkillCenterInfo
{
    private List<SkillTime> levels;

    public SkillCenterInfo()
    {
        string filePath = "SkillCenter";
        levels = SkillCenterContainer.Load(filePath).skillCenters;
    }

    public int GetTime(int id)
    {
        // id is a list position, not the entry's id field; an out-of-range value throws.
        return levels[id].time;
    }

    [XmlRoot("skillcenter")]
    public class SkillCenterContainer
    {
        /// <summary>
        /// Expects a skillcenter root with a characters element whose character children each hold
        /// id and time elements.
        /// </summary>
        [XmlArray("characters")]
        [XmlArrayItem("character")]
        public List<SkillTime> skillCenters = new List<SkillTime>();

        public static SkillCenterContainer Load(string path)
        {
            var content = Resources.Load(path) as TextAsset;
            XmlSerializer serializer = new XmlSerializer(typeof(SkillCenterContainer));
            using (StringReader reader = new StringReader(content.text))
            {
                SkillCenterContainer container = serializer.Deserialize(reader) as SkillCenterContainer;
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
