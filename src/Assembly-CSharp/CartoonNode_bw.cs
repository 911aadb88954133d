/*
 * A node in the cartoon animation graph, keyed by input strings. _ConnectList maps each input to a
 * connection, optionally linking another node. _InputList mirrors the dictionary keys in insertion
 * order, so positional operations depend on the two staying parallel. Subclasses override the
 * empty virtual hooks (Start, Update, Init, ChangeClip).
 */
using System;
using System.Collections.Generic;
using EasyMotion2D;
using UnityEngine;

[Serializable]
public class CartoonNode_bw
{
	public float _PosX;

	public float _PosY;

	private float _Width = 10f;

	private float _Height = 10f;

	[NonSerialized]
	public Rect _Rect = new Rect(0f, 0f, 100f, 50f);

	public Dictionary<string, CartoonConnect_bw> _ConnectList = new Dictionary<string, CartoonConnect_bw>();

	[NonSerialized]
	public List<string> _InputList = new List<string>();

	/// <summary>
	/// Position of the selected connection in enumeration order; -1 means none is selected.
	/// </summary>
	[NonSerialized]
	public int _CurrentAccept = -1;

	public string _Output;

	[NonSerialized]
	public CartoonTrigger_bw _NextTriggerStart;

	public string _Name { get; set; }

	/// <summary>
	/// Removes the connection at position _CurrentAccept. It finds it by counting dictionary
	/// entries and drops the same index from _InputList. Position 0 is never removed, and neither
	/// is -1.
	/// </summary>
	public virtual void RemoveConnect()
	{
		if (_CurrentAccept != -1 && _CurrentAccept != 0)
		{
			int index = 0;
			foreach (KeyValuePair<string, CartoonConnect_bw> connect in _ConnectList)
			{
				if (index == _CurrentAccept)
				{
					_ConnectList.Remove(connect.Key);
					_InputList.RemoveAt(index);
					_CurrentAccept = -1;
					_Rect.height = 0f;
					break;
				}
				index++;
			}
		}
	}

	/// <summary>
	/// Removes by key, then clears the selection. A key that is absent is a no-op.
	/// </summary>
	public virtual void RemoveConnect(string key)
	{
		foreach (KeyValuePair<string, CartoonConnect_bw> connect in _ConnectList)
		{
			if (connect.Key == key)
			{
				_InputList.Remove(key);
				_CurrentAccept = -1;
				_ConnectList.Remove(key);
				break;
			}
		}
	}

	public virtual void ChangeClip()
	{
	}

	public virtual void Start(string strInput)
	{
	}

	public virtual CartoonNodeInstance_bw InstanceNode()
	{
		return new CartoonNodeInstance_bw(this);
	}

	/// <summary>
	/// If the input already exists, its existing connection is returned and the lists are left
	/// unchanged.
	/// </summary>
	public virtual CartoonConnect_bw AddConnect(string strInput)
	{
		if (_ConnectList.ContainsKey(strInput))
		{
			return _ConnectList[strInput];
		}
		CartoonConnect_bw connect = new CartoonConnect_bw();
		_ConnectList.Add(strInput, connect);
		_InputList.Add(strInput);
		return connect;
	}

	/// <summary>
	/// Ignores a null node or an input already present, so an existing link is never overwritten.
	/// </summary>
	public virtual void AddConnect(string strInput, CartoonNode_bw node)
	{
		if (node != null && !_ConnectList.ContainsKey(strInput))
		{
			CartoonConnect_bw connect = new CartoonConnect_bw();
			connect._CartoonConnectNode = node;
			_ConnectList.Add(strInput, connect);
			_InputList.Add(strInput);
		}
	}

	public virtual bool IsState()
	{
		return false;
	}

	public virtual void Update()
	{
	}

	/// <summary>
	/// Unlinks the target node of the selected connection but keeps the input entry itself.
	/// </summary>
	public virtual void DisConnect()
	{
		if (_CurrentAccept != -1)
		{
			int index = 0;
			foreach (KeyValuePair<string, CartoonConnect_bw> connect in _ConnectList)
			{
				if (index == _CurrentAccept)
				{
					connect.Value._CartoonConnectNode = null;
					break;
				}
				index++;
			}
		}
	}

	/// <summary>
	/// Rebuilds _InputList from the dictionary keys. Non-serialized fields come back at their
	/// default values after binary deserialization, hence the null check. Each connection's OnLoad
	/// runs afterwards.
	/// </summary>
	public virtual void OnLoad()
	{
		if (_InputList == null)
		{
			_InputList = new List<string>();
		}
		foreach (string key in _ConnectList.Keys)
		{
			_InputList.Add(key);
		}
		using (Dictionary<string, CartoonConnect_bw>.ValueCollection.Enumerator enumerator = _ConnectList.Values.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				enumerator.Current.OnLoad();
			}
		}
	}

	public virtual void OnSave()
	{
		foreach (CartoonConnect_bw value in _ConnectList.Values)
		{
			value.OnSave();
		}
	}

	public virtual void Init(CartoonTree_bw aniTree, int index)
	{
	}

	public virtual void Init(CartoonTree_bw aniTree, int index, SpriteAnimationClip clip, List<SpriteAnimationClip> effectClips)
	{
	}
}
