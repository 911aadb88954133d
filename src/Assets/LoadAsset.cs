/*
 * Reads every file in the music folder under the working directory as an audio clip, one WWW
 * request at a time, and stores each in Game._AudioClipList keyed by its name without path or
 * extension. LoadAllAsset starts the first request. Update, only while m_IsLoadAsset is true,
 * stores each finished clip and starts the next until the index passes the last file.
 */
using UnityEngine;
using System.IO;

public class LoadAsset : MonoBehaviour 
{
	private string m_sfileName;
	private WWW m_www;
	private string[]	m_fileNames;
	private int m_iIndex=0;
	private bool m_bLoadEnd=false;
	private bool m_IsLoadAsset = true;

	// Use this for initialization
	void Start () 
	{
		m_IsLoadAsset = false;
		Game._HasLoadedAudioClip = false;
	}
	
	public void LoadAllAsset()
	{
		string sfilePath = Directory.GetCurrentDirectory()+"\\music";
		if(Directory.Exists(sfilePath))
		{
			m_fileNames = Directory.GetFiles(sfilePath);
			if(m_fileNames!=null&&m_fileNames.Length>0)
				LoadOneAsset();
		}
	}

	// Update is called once per frame
	void Update () 
	{
		if(m_IsLoadAsset == false){
			return;
		}

		if(m_bLoadEnd) return;
		if(m_www!=null&&m_www.isDone)
		{
			Game._AudioClipList.Add(m_sfileName,m_www.GetAudioClip(false));
			m_iIndex++;
			if(m_fileNames.Length>m_iIndex)
				LoadOneAsset();
		}
		if(m_www == null || m_fileNames == null || m_fileNames.Length <= m_iIndex)
		{
			m_bLoadEnd = true;
		}
	}
	
	void LoadOneAsset()
	{
		if(m_fileNames != null && m_fileNames.Length >= m_iIndex)
		{
			string filePath = m_fileNames[m_iIndex];
			m_sfileName = GetFileName(filePath);
			if (m_sfileName != null && m_sfileName != string.Empty)
			{
				m_www = new WWW("file://"+filePath);
			}
		}
	}

	public static string GetFileName(string path)
	{
		// 檔名都是在最右邊
		if (path != null)
		{
			int start, end, length;
			
			start = path.LastIndexOf("\\");
			length = path.Length;
			// Takes the text after the last backslash, or the whole path if there is none, and
			// cuts it at its last dot, so C:\music\theme.ogg gives "theme"; a name without a dot
			// makes Substring(0, -1) throw.
			var fileName = path.Substring(start + 1, length - start - 1);
			length = fileName.Length;
			end = fileName.LastIndexOf(".");
			fileName = fileName.Substring(0, end);
			return fileName;
		}
		else
		{
			return null;
		}
	}
}
