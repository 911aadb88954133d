/*
 * Holds bundle file names and settings. The constructor loads the Android entries of
 * ClientConfig/BundleConfig into static fields, so they stay empty or zero until an instance is
 * created.
 */
using System.Text;


public class BundleConfig 
{
    public const string Md5FileName = "versionMD5";
    public const string DependFileName = "bundleDepend";
    public const string DataFileName = "data";

    public static int MINI_CLIENT = 0;
    public static string LOCAL_RESOURCE_PATH = string.Empty; 
    public static string STEAMASSET_PATH = string.Empty;  
    public static string ServerVersionUrl = string.Empty; 

    public BundleConfig()
    {
        GameConfig_bw config = new GameConfig_bw("ClientConfig/BundleConfig", true);
        LOCAL_RESOURCE_PATH =	config.GetString("android_cache_path");    //android
        STEAMASSET_PATH = "jar:file://" + UnityEngine.Application.dataPath + config.GetString("android_bundle_url");   
        ServerVersionUrl = config.GetString("android_update_server");   
        MINI_CLIENT =   config.GetInteger("isMiniClient");      
    }
  
}
