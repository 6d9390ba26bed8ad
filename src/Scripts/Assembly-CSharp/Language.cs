/*
 * Holds one localized text row, an integer id plus Chinese and English strings, filled by SetData
 * from an XML node's attributes.
 */
using UnityEngine;
using System.Xml;


public class LanguageData : DataClass
{
    public int id;//ID
    public string china;//中文
    public string english;//英文
    public LanguageData() { }
    public override void SetData(System.Xml.XmlNode node)
    {
        id = int.Parse(node.Attributes["id"].Value);
        china = node.Attributes["chinese"].Value;
        english = node.Attributes["english"].Value;
    }

}
