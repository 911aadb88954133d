/*
 * Same lookup as DataLoader under its own singleton and bundle: Resources for DataLoaderFlag 1,
 * the bundle from SetDataAB for 0, otherwise null.
 */
using UnityEngine;

public class GameDataLoader_bw : Singleton<GameDataLoader_bw>
{
    private AssetBundle mDataAB = null;
    public void SetDataAB(AssetBundle dataAB)
    {
        if (mDataAB != null)
        {
            // Unload(true) also destroys objects already loaded from the old bundle.
            mDataAB.Unload(true);
        }
        mDataAB = dataAB;
    }
    public object Load(string filename)
    {
        if (GameDataLoaderConfig_bw.DataLoaderFlag == 1)
        {
            return Resources.Load(filename);
        }
        else if (GameDataLoaderConfig_bw.DataLoaderFlag == 0)
        {
            if (mDataAB == null) return null;
            return mDataAB.Load(filename);
        }

        return null;
    }

}
