/*
 * Holds one row of level settings (integer id, level and state) parsed from an XML node's
 * attributes; int.Parse throws if a value is missing or not a number.
 */
using UnityEngine;
using System.Xml;


public class LevelStateData : DataClass
{
    public int id;//id
    public int level;//关卡
    public int state;//状态
    public LevelStateData() { }
    public override void SetData(System.Xml.XmlNode node)
    {
        id = int.Parse(node.Attributes["id"].Value);
        level = int.Parse(node.Attributes["level"].Value);
        state = int.Parse(node.Attributes["state"].Value);
    }

}
