/*
 * Caches one Material per Resources texture path, all using TextureShader.
 * ObtainTextureMaterial_bw loads the texture and builds a material on a cache miss, then
 * optionally assigns the material to a UITexture. The remove methods drop cache entries and unload
 * their textures.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 界面贴图材质管理: 同一张贴图(Resources路径)只加载一次, 共用一个材质
/// </summary>
public class MaterialRenderMgr_bw : Singleton<MaterialRenderMgr_bw>
{
    public const string TextureShader = "Unlit/Transparent Colored";

    private Dictionary<string, Material> _Materials = new Dictionary<string, Material>();

    /// <summary>
    /// 取贴图的材质(没有则加载贴图并建材质), 设到 uiTexture 上; pixelPerfect 时按贴图大小缩放
    /// </summary>
    public Material ObtainTextureMaterial_bw(string texPath, UITexture uiTexture, bool pixelPerfect = false)
    {
        if (string.IsNullOrEmpty(texPath))
        {
            return null;
        }
        Material mat;
        // A cached entry whose Material has been destroyed (Unity null) is rebuilt in the same way
        // as a miss.
        if (!_Materials.TryGetValue(texPath, out mat) || mat == null)
        {
            Texture tex = Resources.Load(texPath, typeof(Texture)) as Texture;
            if (tex == null)
            {
                Debug.LogWarning("MaterialRenderMgr_bw: no texture " + texPath);
                // Missing textures are not cached, so every later call with that path retries the
                // load and logs the warning again.
                return null;
            }
            mat = new Material(Shader.Find(TextureShader));
            mat.name = texPath;
            mat.mainTexture = tex;
            // The indexer assignment replaces a destroyed entry in place.
            _Materials[texPath] = mat;
        }
        if (uiTexture != null)
        {
            uiTexture.material = mat;
            if (pixelPerfect)
            {
                // MakePixelPerfect resizes the widget to match the texture's dimensions.
                uiTexture.MakePixelPerfect();
            }
        }
        return mat;
    }

    /// <summary>
    /// 释放一张贴图的材质
    /// </summary>
    public void RemoveTextureMaterial_bw(string texPath)
    {
        Material mat;
        if (texPath != null && _Materials.TryGetValue(texPath, out mat))
        {
            _Materials.Remove(texPath);
            if (mat != null && mat.mainTexture != null)
            {
                // The material is shared per path, so any UITexture still using it also loses its
                // texture.
                Resources.UnloadAsset(mat.mainTexture);
            }
        }
    }

    /// <summary>
    /// 释放全部材质
    /// </summary>
    public void RemoveAll_bw()
    {
        foreach (Material mat in _Materials.Values)
        {
            if (mat != null && mat.mainTexture != null)
            {
                Resources.UnloadAsset(mat.mainTexture);
            }
        }
        _Materials.Clear();
    }
}
