/*
 * Keeps a serialized array of EasyMotion2D sprites with add, membership, name lookup and remove;
 * each change rebuilds the array through a temporary list.
 */
using UnityEngine;
using System.Collections.Generic;
using EasyMotion2D;
using Sprite = EasyMotion2D.Sprite;

public class EquipSprites_bw : ScriptableObject
{
    public Sprite[] _SpritesAssets;
    public void AddSprite(Sprite sprite) 
    {
        List<Sprite> spritesList = new List<Sprite>();
        if (_SpritesAssets != null)
        {
            foreach (Sprite spr in _SpritesAssets)
            {
                spritesList.Add(spr);
            }
        }
        // There is no duplicate check, so the same sprite can be appended twice.
        spritesList.Add(sprite);

        _SpritesAssets = spritesList.ToArray();    
    }

    public bool SpriteEquals(Sprite sprite) 
    {
        if (_SpritesAssets != null) {
            foreach (Sprite spr in _SpritesAssets) {
                // Compares with ==, whereas FindSprite matches by name.
                if (sprite == spr) {
                    return true;
                }
            }        
        }
        return false;
    }

    public Sprite FindSprite(string sprName) 
    {
        if (_SpritesAssets != null) {
            foreach (Sprite spr in _SpritesAssets) {
                // Returns the first sprite with that name, or null when none matches or the array
                // is null.
                if (spr.name == sprName) {
                    return spr;
                }
            }
        }
        return null;
    }

    public void Remove(Sprite sprite) {
        if (_SpritesAssets == null)
            return;
        List<Sprite> spritesList = new List<Sprite>();
        foreach (Sprite spr in _SpritesAssets) {
            spritesList.Add(spr);
        }
        // List.Remove drops only the first occurrence, and an absent sprite leaves the contents
        // unchanged.
        spritesList.Remove(sprite);

        _SpritesAssets = spritesList.ToArray();    
    }
}
