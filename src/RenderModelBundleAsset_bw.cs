/*
 * Loads the sprite render mode setting from Resources on the first request and caches it
 * statically, so later calls return the same object.
 */
using UnityEngine;


    public class RenderModelAssetLoader_bw
    {
        private static SpriteRenderModeStruct_bw _asset;

        public static SpriteRenderModeStruct_bw GetRenderModeAsset_bw()
        {
            if (_asset == null)
            {
                _asset = Resources.Load("RenderModeSetting/RenderMode") as SpriteRenderModeStruct_bw;
            }
            return _asset;
        }
    }
