//道具品质(道具表ItemLv): 最低品质的神力没有神力图标
public enum MAX_GAMEEQUIP_QUALITY
{
    GAMEEQUIP_QUALITY_MIN = 1,
}
