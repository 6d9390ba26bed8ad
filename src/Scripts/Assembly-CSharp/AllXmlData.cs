/*
 * Loads each ConfigFilesName value as a Resources TextAsset of the same name, parsed as XML.
 * GetXmlData then fills a caller's DataClass from the first child row whose id attribute matches.
 * AllXmlDatas must run first, or the dictionary lookup throws KeyNotFoundException. data must
 * already be an instance, because SetData is called on it. A missing id leaves data unchanged.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

public enum ConfigFilesName
{
    Language,
    LevelState,
}

public abstract class DataClass
{
    public abstract void SetData(XmlNode node);
}

[Serializable]
public class AllXmlData
{
    private Dictionary<ConfigFilesName, XmlDocument> xmlDatas = new Dictionary<ConfigFilesName, XmlDocument>();

    //读取 Resources 下的全部配置表
    public void AllXmlDatas()
    {
        foreach (ConfigFilesName file in Enum.GetValues(typeof(ConfigFilesName)))
        {
            XmlDocument doc = new XmlDocument();
            doc.LoadXml(Resources.Load<TextAsset>(file.ToString()).text);
            xmlDatas[file] = doc;
        }
    }

    //按 id 查找一行，找不到时 data 不变
    public void GetXmlData<T>(ConfigFilesName file, int id, ref T data) where T : DataClass
    {
        foreach (XmlNode node in xmlDatas[file].DocumentElement.ChildNodes)
        {
            if (node.Attributes != null && node.Attributes["id"] != null && node.Attributes["id"].Value == id.ToString())
            {
                data.SetData(node);
                return;
            }
        }
    }
}
