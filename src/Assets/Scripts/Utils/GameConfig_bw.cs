/*
 * Reads a text asset of key/value lines into a string dictionary and offers typed lookups over it.
 * The constructor gets the asset from Resources or from the GameDataLoader_bw singleton, keeps its
 * text, unloads the asset and passes the text to ParseData. Every getter then only reads
 * _dataList. If no asset is found, the dictionary stays empty and each lookup returns its default
 * or null.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public class GameConfig_bw
{
	private string _dataStr;
	/// <summary>
	/// Filled by ParseData. Keys must be unique within the file, because Dictionary.Add throws on a
	/// repeated key.
	/// </summary>
	private Dictionary<string, string> _dataList = new Dictionary<string, string>();
	public GameConfig_bw(string path, bool localLoad)
	{
		TextAsset textAsset = null;
		if (localLoad)
		{
			textAsset = (Resources.Load(path) as TextAsset);
			if (textAsset != null)
			{
				this._dataStr = textAsset.text;
			}
		}
		else
		{
			textAsset = (Singleton<GameDataLoader_bw>.Instance.Load(path) as TextAsset);
			if (textAsset != null)
			{
				this._dataStr = textAsset.text;
			}
		}
		// The text has already been copied into _dataStr, so the asset can be unloaded before
		// parsing.
		if (textAsset != null)
		{
			Resources.UnloadAsset(textAsset);
		}
		if (this._dataStr != null)
		{
			this.ParseData();
		}
	}
	private GameConfig_bw()
	{
	}
	public string GetString(string key, string defaultValue = null)
	{
		string result;
		if (this._dataList.TryGetValue(key, out result))
		{
			return result;
		}
		return defaultValue;
	}
	public float GetFloat(string key, float defaultValue)
	{
		string value;
		float result;
		if (this._dataList.TryGetValue(key, out value))
		{
			// Convert.ToSingle uses the current culture. A non-numeric value throws
			// FormatException instead of falling back to defaultValue.
			result = Convert.ToSingle(value);
			return result;
		}
		return defaultValue;
	}
	public float[] GetFloats(string key)
	{
		string value;
		float[] result;
		if (this._dataList.TryGetValue(key, out value))
		{
			// "1.5,2" gives [1.5, 2]. An empty piece, such as the middle of "1,,2", reaches
			// Convert.ToSingle and throws.
			string[] array = value.Split(new char[]
			{
				','
			});
			float[] array2 = new float[array.Length];
			for (int i = 0; i < array.Length; i++)
			{
				array2[i] = Convert.ToSingle(array[i]);
			}
			result = array2;
			return result;
		}
		result = null;
		return result;
	}
	public int[] GetIntegers(string key)
	{
		string value;
		int[] result;
		if (this._dataList.TryGetValue(key, out value))
		{
			string[] array = value.Split(new char[]
			{
				','
			});
			int[] array2 = new int[array.Length];
			for (int i = 0; i < array.Length; i++)
			{
				array2[i] = Convert.ToInt32(array[i]);
			}
			result = array2;
			return result;
		}
		result = null;
		return result;
	}
	public int GetInteger(string key, int defaultValue = 0)
	{
		string value;
		int result;
		if (this._dataList.TryGetValue(key, out value))
		{
			result = Convert.ToInt32(value);
			return result;
		}
		return defaultValue;
	}
	private bool ParseData()
	{
		if (this._dataStr != null)
		{
			this._dataList.Clear();
			char[] separator = new char[]
			{
				'\r',
				'\n'
			};
			// The first character of the text is discarded before it is split into lines.
			this._dataStr = this._dataStr.Remove(0, 1);
			string[] array = this._dataStr.Split(separator, StringSplitOptions.RemoveEmptyEntries);
			string[] array2 = array;
			for (int i = 0; i < array2.Length; i++)
			{
				string text = array2[i];
				if (!text.StartsWith("#"))
				{
					char[] separator2 = new char[]
					{
						' ',
						'='
					};
					// Spaces and '=' both act as separators. "GoGame = Start" gives two tokens and
					// is kept, while "Title = Hello World" gives three and is skipped, so values
					// cannot contain spaces.
					string[] array3 = text.Split(separator2, StringSplitOptions.RemoveEmptyEntries);
					if (array3.Length == 2)
					{
						this._dataList.Add(array3[0], array3[1]);
					}
				}
			}
			return true;
		}
		return false;
	}
}
