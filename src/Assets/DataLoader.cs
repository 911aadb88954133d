/*
 * Returns the object named filename from Resources when DataLoaderFlag is 1, or from the
 * AssetBundle set through SetDataAB when it is 0; other flags, or 0 with no bundle, give null.
 */
using UnityEngine;

public class DataLoader : Singleton<DataLoader>
{
    private AssetBundle mDataAB = null;
    public object Load(string filename)
    {
        if (GameDataLoaderConfig_bw.DataLoaderFlag == 1)
        {
            return Resources.Load(filename);
        }
        else if (GameDataLoaderConfig_bw.DataLoaderFlag == 0)
        {
            if (mDataAB == null)return null;
            return mDataAB.Load(filename);
        }

        return null;
    }
    public void SetDataAB(AssetBundle dataAB)
    {
        if (mDataAB != null)
        {
            mDataAB.Unload(true);
        }
        mDataAB = dataAB;
    }
}
