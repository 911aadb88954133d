/*
 * Holds a fixed set of display strings in one shared instance. Init reads each entry from a
 * locally loaded GameConfig_bw into a private field, and the static properties return those fields
 * through Singleton<GameTexts_bw>.Instance. Init must run before any property is read, or the
 * properties return null. A key missing from the file yields the placeholder "......" rather than
 * null.
 */
using System.Text;
public class GameTexts_bw : Singleton<GameTexts_bw>
{
	/// <summary>
	/// Each field is written only by Init and read only by the static property of the same name
	/// without the underscore.
	/// </summary>
	private string _ConnectFails;
	private string _UpdateClient;
	private string _UpdateClientFails;
	private string _BulidInstall;
	private string _UpdateResource1;
	private string _UpdateResource2;
	private string _UpdateResourceFails;
	private string _UpdateResourceFails1;
	private string _UpdateResourceFails2;
	private string _OverDocument;
	private string _ResourceDocument;
	private string _GameData;
	private string _GameDataFails;
	private string _GoGame;
	private string _EditionBack;
	private string _InitialResource1;
	private string _InitialResource2;
	private string _Loadinginstall;
	/// <summary>
	/// 连接失败
	/// </summary>
	public static string ConnectFails
	{
		// This getter, like every property below, reads the field from the shared instance on each
		// call, so it reflects the most recent Init.
		get
		{
			return Singleton<GameTexts_bw>.Instance._ConnectFails;
		}
	}
	/// <summary>
	/// 下载客户端
	/// </summary>
	public static string UpdateClient
	{
		get
		{
			return Singleton<GameTexts_bw>.Instance._UpdateClient;
		}
	}
	/// <summary>
	/// 下载客户端失败
	/// </summary>
	public static string UpdateClientFails
	{
		get
		{
			return Singleton<GameTexts_bw>.Instance._UpdateClientFails;
		}
	}
	/// <summary>
	/// 安装中
	/// </summary>
	public static string BulidInstall
	{
		get
		{
			return Singleton<GameTexts_bw>.Instance._BulidInstall;
		}
	}
	/// <summary>
	/// 下载资源
	/// </summary>
	public static string UpdateResource1
	{
		get
		{
			return Singleton<GameTexts_bw>.Instance._UpdateResource1;
		}
	}
	/// <summary>
	/// 下载资源
	/// </summary>
	public static string UpdateResource2
	{
		get
		{
			return Singleton<GameTexts_bw>.Instance._UpdateResource2;
		}
	}
	/// <summary>
	/// 下载资源失败
	/// </summary>
	public static string UpdateResourceFails
	{
		get
		{
			return Singleton<GameTexts_bw>.Instance._UpdateResourceFails;
		}
	}
	/// <summary>
	/// 下载资源失败
	/// </summary>
	public static string UpdateResourceFails1
	{
		get
		{
			return Singleton<GameTexts_bw>.Instance._UpdateResourceFails1;
		}
	}
	/// <summary>
	/// 下载资源失败
	/// </summary>
	public static string UpdateResourceFails2
	{
		get
		{
			return Singleton<GameTexts_bw>.Instance._UpdateResourceFails2;
		}
	}
	/// <summary>
	/// Returns the OverDocument entry of the text file, or the "......" placeholder if the file
	/// lacks that key.
	/// </summary>
	public static string OverDocument
	{
		get
		{
			return Singleton<GameTexts_bw>.Instance._OverDocument;
		}
	}
	public static string ResourceDocument
	{
		get
		{
			return Singleton<GameTexts_bw>.Instance._ResourceDocument;
		}
	}
	public static string GameData
	{
		get
		{
			return Singleton<GameTexts_bw>.Instance._GameData;
		}
	}
	public static string GameDataFails
	{
		get
		{
			return Singleton<GameTexts_bw>.Instance._GameDataFails;
		}
	}
	public static string GoGame
	{
		get
		{
			return Singleton<GameTexts_bw>.Instance._GoGame;
		}
	}
	/// <summary>
	/// This is still null if Init has not been called, unlike a missing key, which gives the
	/// placeholder.
	/// </summary>
	public static string EditionBack
	{
		get
		{
			return Singleton<GameTexts_bw>.Instance._EditionBack;
		}
	}
	/// <summary>
	/// 下载初始资源
	/// </summary>
	public static string InitialResource1
	{
		get
		{
			return Singleton<GameTexts_bw>.Instance._InitialResource1;
		}
	}
	/// <summary>
	/// 下载初始资源
	/// </summary>
	public static string InitialResource2
	{
		get
		{
			return Singleton<GameTexts_bw>.Instance._InitialResource2;
		}
	}
	/// <summary>
	/// 安装中
	/// </summary>
	public static string Loadinginstall
	{
		get
		{
			return Singleton<GameTexts_bw>.Instance._Loadinginstall;
		}
	}
	/// <summary>
	/// path is a Resources path, because the config is created with localLoad true. Calling Init
	/// again re-reads the file and overwrites every field.
	/// </summary>
	public void Init(string path)
	{
		// If the resource is absent, the config stays empty and all eighteen fields fall back to
		// "......".
		GameConfig_bw gameConfig_bw = new GameConfig_bw(path, true);
		// Each lookup uses the field name without its underscore as the key. The spelling, for
		// example BulidInstall, must match the file exactly.
		this._ConnectFails = gameConfig_bw.GetString("ConnectFails", "......");
		this._UpdateClient = gameConfig_bw.GetString("UpdateClient", "......");
		this._UpdateClientFails = gameConfig_bw.GetString("UpdateClientFails", "......");
		this._BulidInstall = gameConfig_bw.GetString("BulidInstall", "......");
		this._UpdateResource1 = gameConfig_bw.GetString("UpdateResource1", "......");
		this._UpdateResource2 = gameConfig_bw.GetString("UpdateResource2", "......");
		this._UpdateResourceFails = gameConfig_bw.GetString("UpdateResourceFails", "......");
		this._UpdateResourceFails1 = gameConfig_bw.GetString("UpdateResourceFails1", "......");
		this._UpdateResourceFails2 = gameConfig_bw.GetString("UpdateResourceFails2", "......");
		this._OverDocument = gameConfig_bw.GetString("OverDocument", "......");
		this._ResourceDocument = gameConfig_bw.GetString("ResourceDocument", "......");
		this._GameData = gameConfig_bw.GetString("GameData", "......");
		this._GameDataFails = gameConfig_bw.GetString("GameDataFails", "......");
		this._GoGame = gameConfig_bw.GetString("GoGame", "......");
		this._EditionBack = gameConfig_bw.GetString("EditionBack", "......");
		this._InitialResource1 = gameConfig_bw.GetString("InitialResource1", "......");
		this._InitialResource2 = gameConfig_bw.GetString("InitialResource2", "......");
		// After this last assignment the local config is no longer referenced, and only the
		// strings held in the fields remain.
		this._Loadinginstall = gameConfig_bw.GetString("Loadinginstall", "......");
	}
}
