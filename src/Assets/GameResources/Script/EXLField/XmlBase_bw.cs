/*
 * Base for XML-backed data. Subclasses add resource names to _XmlNameList, and Init parses each
 * one in list order. Each file is loaded through GameDataLoader_bw, decoded as UTF-8 and handed to
 * the subclass's ParseXml override.
 */
using System.Xml;
using System.Collections;
using UnityEngine;

public abstract class XmlBase_bw
{
    protected ArrayList _XmlNameList = new ArrayList();

    public void ParseXml(string strXmlFileName)
    {
        TextAsset textAsset = Singleton<GameDataLoader_bw>.Instance.Load(strXmlFileName) as TextAsset;

        // A missing asset is skipped silently, which leaves the subclass state unchanged.
        if (textAsset == null)
        {return;}

        byte[] bytes = textAsset.bytes;
        XmlDocument xmlDoc = new XmlDocument();
        xmlDoc.XmlResolver = null;
        string szText = System.Text.Encoding.UTF8.GetString(bytes);
        xmlDoc.LoadXml(szText);
        ParseXml(xmlDoc, strXmlFileName);
        xmlDoc = null;
    }

    public void Init()
    {
        ParseAllXml();
    }

    public void ParseAllXml()
    {
        for (int i = 0; i < _XmlNameList.Count; i++)
        {
            ParseXml((string)_XmlNameList[i]);
        }
    }

    protected abstract void ParseXml(XmlDocument doc, string strFileName);
}
