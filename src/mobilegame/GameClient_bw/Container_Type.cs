//神力(点石成金)的两个容器: 左边的普通背包, 右边的神力装备栏 (移动神力时发给服务器的来源/目标)
public enum Container_Type
{
    CONTAINER_TYPE_ALCHEMY_NORMAL = 0,
    CONTAINER_TYPE_ALCHEMY_POWER = 1,
}
