/*
 * Builds a sprite-animated role avatar. SetProfession_bw downloads a career's stand clip and
 * default weapon and body sprite sets, then plays the clip as "stand"; equipment calls download a
 * new sprite set and swap it into the clip's keyframes by sprite name, replacing the previously
 * applied set. Every load passes through the DoCheck helpers, which fill in missing sprite
 * textures from the asset's bundle dependencies. The path tables are parallel arrays indexed by
 * _Career, and all loads go through BundleManagerN.DownLoad callbacks that share _AnimClip,
 * _WeaponOld and _BodyOld.
 */
using UnityEngine;
using System.Collections.Generic;
using EasyMotion2D;
public class RoleAvatar_bw : MonoBehaviour
{
    /// <summary>
    /// Assigned only in CommonAvatarCallback; SetProfessionCallback_bw does not update it.
    /// </summary>
    private SpriteAnimationState _SpriteAnimationState;	//this animation state for change animation clip speed.
    public SpriteAnimation _SpriteAnim;
    private SpriteAnimationClip _AnimClip;
    private int _Career = 0;
    /// <summary>
    /// The sprite set now applied in the clip, used as the source for name matching on the next
    /// swap; it changes only when a swap happens.
    /// </summary>
    private EquipSprites_bw _WeaponOld;
    private EquipSprites_bw _BodyOld;
    /// <summary>
    /// Static, so shared by every avatar; each DoCheck call overwrites it with the dependencies of
    /// the asset being checked.
    /// </summary>
    private static List<string> dependAssetList = new List<string>( );
    /// <summary>
    /// Index 0, 1 and 2 of each table belong to the same career.
    /// </summary>
    public static string[] anipath = { @"Cartoon/Role/QS/", @"Cartoon/Role/YM/", @"Cartoon/Role/NQ/" };
    public static string[] equpath = { @"Equipment/Role/QS/", @"Equipment/Role/YM/", @"Equipment/Role/NQ/" };
    public static string[] profession_clip = { @"qs_stand", @"ym_stand", @"nq_stand" };
    public static string[] Body = { @"QS_person_S01", @"YM_person_S01", @"NQ_person_S01" };
    public static string[] Weapon = { @"QS_arms_S01", @"YM_arms_S01", @"NQ_arms_S01" };
    public void SetCommonAvatar( string animationClipPath )	//animation data
    {
        // Null, empty and "0" are ignored. Example: "Cartoon/X" is requested as
        // "Assets/Resources/Cartoon/X.asset", and the bare path is passed to the callback so it
        // can rebuild the same key.
        if ( !string.IsNullOrEmpty ( animationClipPath ) && ( animationClipPath != "0" ) )
        {
            List<string> list = new List<string> ( );
            list.Add ( "Assets/Resources/" + animationClipPath + ".asset" );
            Global.Instance.BundleManagerN.DownLoad ( list, CommonAvatarCallback, animationClipPath );
        }
    }
    private void CommonAvatarCallback ( object userData )
    {
        string clipPath = userData as string;
        string bundleFilePath = "Assets/Resources/" + clipPath + ".asset";
        SpriteAnimationClip animation = Global.Instance.BundleManagerN.LoadBundleResource ( bundleFilePath ) as SpriteAnimationClip;
        DoCheckAnimationSpritesImg_bw ( bundleFilePath, animation );
        if ( animation == null )
        {
            return;
        }
        _SpriteAnim.StopAll ( );
        _SpriteAnim.Clear ( );
        _AnimClip = SpriteAnimationClip.Duplicate ( animation );
        // Replaces whatever clips were playing with the new one under the name "stand".
        _SpriteAnim.AddClip ( _AnimClip, @"stand" );
        _SpriteAnim.Play ( @"stand" );
        _SpriteAnimationState = _SpriteAnim [@"stand"];
    }

    public void SetWeaponEquip_bw ( string weaponEquip ) //equipment data
    {
        // An empty path sends null to the callback, which loads the career's default weapon set,
        // putting the default weapon sprites back.
        if ( string.IsNullOrEmpty ( weaponEquip ) )
        {
            SetWeaponEquipCallback_bw ( null );
            return;
        }
        List<string> list = new List<string> ( );
        list.Add ( "Assets/Resources/" + equpath [ _Career ] + Weapon [ _Career ] + ".asset" );
        if ( !string.IsNullOrEmpty ( weaponEquip ) )
        {
            list.Add ( "Assets/Resources/" + weaponEquip + ".asset" );
        }
        Global.Instance.BundleManagerN.DownLoad ( list, SetWeaponEquipCallback_bw, weaponEquip );
    }
    private void SetWeaponEquipCallback_bw ( object userData )
    {
        string weaponPath = userData as string;
        if ( !string.IsNullOrEmpty ( weaponPath ) )
        {
            weaponPath = "Assets/Resources/" + weaponPath + ".asset";
        }
        else
        {
            weaponPath = "Assets/Resources/" + equpath [ _Career ] + Weapon [ _Career ] + ".asset";
        }
        // Sprites are swapped only when the career is in range, a clip is loaded, and both the new
        // and the previous set exist; otherwise nothing changes and _WeaponOld stays. A callback
        // that runs before a clip is loaded is dropped.
        if ( _Career >= 0 && _Career < Weapon.Length && _AnimClip != null )
        {
            EquipSprites_bw equipSprites = Global.Instance.BundleManagerN.LoadBundleResource ( weaponPath ) as EquipSprites_bw;
            DoCheckEquipSpritesImg_bw ( weaponPath, equipSprites != null ? equipSprites._SpritesAssets : null );
            if ( equipSprites != null && _WeaponOld != null )
            {
                ReplaceSpriteInClipKeyframe_bw ( _AnimClip, _WeaponOld._SpritesAssets, equipSprites._SpritesAssets );
                _WeaponOld = equipSprites;
            }
        }
    }

    public void SetProfession_bw ( int profession ) //create avator
    {
        // profession must be 0, 1 or 2; any other value throws IndexOutOfRangeException when
        // indexing the path tables.
        _Career = profession;
        List<string> list = new List<string> ( );
        list.Add ( "Assets/Resources/" + anipath [ _Career ] + profession_clip [ _Career ] + ".asset" );
        list.Add ( "Assets/Resources/" + equpath [ _Career ] + Weapon [ _Career ] + ".asset" );
        list.Add ( "Assets/Resources/" + equpath [ _Career ] + Body [ _Career ] + ".asset" );
        Global.Instance.BundleManagerN.DownLoad ( list, SetProfessionCallback_bw );
    }
    private void SetProfessionCallback_bw ( object userData )
    {
        SpriteAnimationClip animation = Global.Instance.BundleManagerN.LoadBundleResource ( "Assets/Resources/" + anipath [ _Career ] + profession_clip [ _Career ] + ".asset" ) as SpriteAnimationClip;
        DoCheckAnimationSpritesImg_bw ( gameObject.name, animation );
        if ( animation == null )
        {
            return;
        }
        _SpriteAnim.StopAll ( );
        _SpriteAnim.Clear ( );
        _AnimClip = SpriteAnimationClip.Duplicate ( animation );
        _SpriteAnim.AddClip ( _AnimClip, @"stand" );
        _SpriteAnim.Play ( @"stand" );
        // The default weapon and body sets loaded here become the baseline that the first
        // equipment swap matches against.
        string weaponPath = "Assets/Resources/" + equpath [ _Career ] + Weapon [ _Career ] + ".asset";
        _WeaponOld = Global.Instance.BundleManagerN.LoadBundleResource ( weaponPath ) as EquipSprites_bw;
        DoCheckEquipSpritesImg_bw ( weaponPath, _WeaponOld != null ? _WeaponOld._SpritesAssets : null );
        string bodyPath = "Assets/Resources/" + equpath [ _Career ] + Body [ _Career ] + ".asset";
        _BodyOld = Global.Instance.BundleManagerN.LoadBundleResource ( bodyPath ) as EquipSprites_bw;
        DoCheckEquipSpritesImg_bw ( bodyPath, _BodyOld != null ? _BodyOld._SpritesAssets : null );
    }

    public void SetBodyEquip_bw ( string equip ) //equipment data
    {
        // Same flow as the weapon: empty input restores the career's default body set.
        if ( string.IsNullOrEmpty ( equip ) )
        {
            SetBodyEquipCallback_bw ( null );
            return;
        }
        List<string> list = new List<string> ( );
        list.Add ( "Assets/Resources/" + equpath [ _Career ] + Body [ _Career ] + ".asset" );
        if ( !string.IsNullOrEmpty ( equip ) )
        {
            list.Add ( "Assets/Resources/" + equip + ".asset" );
        }
        Global.Instance.BundleManagerN.DownLoad ( list, SetBodyEquipCallback_bw, equip );
    }
    private void SetBodyEquipCallback_bw ( object userData )
    {
        string bodyPath = userData as string;
        if ( !string.IsNullOrEmpty ( bodyPath ) )
        {
            bodyPath = "Assets/Resources/" + bodyPath + ".asset";
        }
        else
        {
            bodyPath = "Assets/Resources/" + equpath [ _Career ] + Body [ _Career ] + ".asset";
        }
        // Same conditions as the weapon swap; when a condition fails, _BodyOld stays unchanged.
        if ( _Career >= 0 && _Career < Body.Length && _AnimClip != null )
        {
            EquipSprites_bw equipSprites = Global.Instance.BundleManagerN.LoadBundleResource ( bodyPath ) as EquipSprites_bw;
            DoCheckEquipSpritesImg_bw ( bodyPath, equipSprites != null ? equipSprites._SpritesAssets : null );
            if ( equipSprites != null && _BodyOld != null )
            {
                ReplaceSpriteInClipKeyframe_bw ( _AnimClip, _BodyOld._SpritesAssets, equipSprites._SpritesAssets );
                _BodyOld = equipSprites;
            }
        }
    }
    public static void DoCheckEquipSpritesImg_bw ( string asset, Sprite[] sprites )
    {
        InitAssetDependList ( asset );
        CheckSpritesImg_bw ( sprites );
    }
    public static void DoCheckAnimationSpritesImg_bw ( string asset, SpriteAnimationClip clip )
    {
        InitAssetDependList ( asset );
        CheckAnimationSpritesImg_bw ( clip );
    }
    private static void InitAssetDependList ( string asset )
    {
        // Replaces the shared list, so a check must run right after its own InitAssetDependList
        // call.
        dependAssetList = Singleton<DependControl>.Instance.FindBundleDepends ( asset );
    }
    private static void CheckAnimationSpritesImg_bw ( SpriteAnimationClip clip )
    {
        if ( clip == null )
        {
            return;
        }
        CheckAnimationSpritesImgOneComponent ( clip.root );
        foreach ( SpriteAnimationComponent subcomponent in clip.subComponents )
        {
            CheckAnimationSpritesImgOneComponent ( subcomponent );
        }
    }
    /// <summary>
    /// For each keyframe sprite with an atlas but no image, the first dependency path containing
    /// the atlas name as a substring is loaded as a Texture2D and assigned, then the sprite is
    /// re-initialised. Keyframes with no sprite, or no atlas, are skipped.
    /// </summary>
    private static void CheckAnimationSpritesImgOneComponent ( SpriteAnimationComponent component )
    {
        foreach ( SpriteAnimationKeyFrame keyFrame in component.keyFrames )
        {
            if ( keyFrame.sprite == null )
            {
                continue;
            }
            if ( keyFrame.sprite.image == null && dependAssetList != null )
            {
                if ( keyFrame.sprite.atlas == null )
                {
                    continue;
                }
                string atlasName = keyFrame.sprite.atlas.name;
                string bundleFilePath = null;
                foreach ( string dependAsset in dependAssetList )
                {
                    if ( dependAsset.Contains ( atlasName ) )
                    {
                        bundleFilePath = dependAsset;
                        break;
                    }
                }
                if ( !string.IsNullOrEmpty ( bundleFilePath ) )
                {
                    Texture2D texture = Global.Instance.BundleManagerN.LoadBundleResource ( bundleFilePath ) as Texture2D;
                    keyFrame.sprite.image = texture;
                    keyFrame.sprite.Init ( );
                }
            }
        }
    }
    private static void CheckSpritesImg_bw ( Sprite[] sprites )
    {
        if ( sprites == null )
        {
            return;
        }
        // Same texture fill-in as for keyframes, applied to a loose sprite array; a null array or
        // null entries are skipped.
        foreach ( Sprite sprite in sprites )
        {
            if ( sprite == null )
            {
                continue;
            }
            if ( sprite.image == null && dependAssetList != null )
            {
                string atlasName = sprite.atlas.name;
                string bundleFilePath = null;
                foreach ( string dependAsset in dependAssetList )
                {
                    if ( dependAsset.Contains ( atlasName ) )
                    {
                        bundleFilePath = dependAsset;
                        break;
                    }
                }
                if ( !string.IsNullOrEmpty ( bundleFilePath ) )
                {
                    Texture2D texture = Global.Instance.BundleManagerN.LoadBundleResource ( bundleFilePath ) as Texture2D;
                    sprite.image = texture;
                    sprite.Init ( );
                }
            }
        }
    }
    public static void ReplaceSpriteInClipKeyframe_bw ( SpriteAnimationClip clip, Sprite[] src, Sprite[] dest )
    {
        ReplaceSpriteInComponent_bw ( clip.root, src, dest );
        foreach ( SpriteAnimationComponent subcomponent in clip.subComponents )
        {
            ReplaceSpriteInComponent_bw ( subcomponent, src, dest );
        }
    }
    public static void ReplaceSpriteInComponent_bw ( SpriteAnimationComponent component, Sprite[] src, Sprite[] dest )
    {
        foreach ( SpriteAnimationKeyFrame keyFrame in component.keyFrames )
        {
            // Finds the first src sprite whose name equals the keyframe's sprite name; null
            // keyframe sprites keep -1. Example: a match at src[2] becomes dest[2], so both arrays
            // must list matching sprites in the same order.
            int index = -1;
            for ( int i = 0; i < src.Length; ++i )
            {
                if ( keyFrame.sprite == null )
                {
                    continue;
                }
                if ( keyFrame.sprite.name == src [ i ].name )
                {
                    index = i;
                    break;
                }
            }
            if ( index >= 0 )
            {
                // Keyframes with no match keep their current sprite.
                keyFrame.sprite = dest [ index ];
            }
        }
    }
    public SpriteAnimationState GetSpriteAnimationState ( )
    {
        return _SpriteAnimationState;
    }
}
