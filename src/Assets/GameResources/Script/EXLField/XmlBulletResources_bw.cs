/*
 * Collects the Resource elements under the root of Data/BulletResources into a dictionary keyed by
 * their name attribute, and exposes it as ClipNodes after Init.
 */
using System;
using System.Collections.Generic;
using System.Xml;

public class XmlBulletResources_bw : XmlBase_bw
{
	/// <summary>
	/// Filled only by ParseXml, so it stays empty until Init runs.
	/// </summary>
	Dictionary<String, XmlNode> _XmlNode = new Dictionary<String, XmlNode>();

	public XmlBulletResources_bw()
	{
		_XmlNameList.Add("Data/BulletResources");
	}

	public Dictionary<String, XmlNode> ClipNodes
	{
		get{ return _XmlNode; }
	}

    protected override void ParseXml(XmlDocument doc, string strFileName)
	{
		XmlElement rootElem = doc.DocumentElement;
		if (_XmlNode == null)
		{
			_XmlNode = new Dictionary<String, XmlNode>();
		}

		foreach (XmlNode node in rootElem)
		{
			String strName = node.Name;

			if (strName == "Resource")
			{
				String strTitle = node.Attributes["name"].Value;
				// A repeated name keeps the later node, and other child elements are ignored.
				if (!_XmlNode.ContainsKey(strTitle))
				{
					_XmlNode.Add(strTitle, node);
				}
				else
				{
					_XmlNode[strTitle] = node;
				}
				continue;
			}
		}
	}

}
