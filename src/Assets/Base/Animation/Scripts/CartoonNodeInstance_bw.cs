/// <summary>
/// 动画树节点在一个角色身上的实例: 节点配置(CartoonNode_bw)由同类角色共用, 播放状态各自一份
/// </summary>
public class CartoonNodeInstance_bw
{
    public CartoonNode_bw _CartoonNode;             //共用的节点配置
    protected CartoonTreeInstance_bw _ParentTree;   //所属动画树实例

    public CartoonNodeInstance_bw(CartoonNode_bw node)
    {
        _CartoonNode = node;
    }

    /// <summary>
    /// 绑定到动画树实例, index 是动画表(Cartoon)的行
    /// </summary>
    public virtual void Init(CartoonTreeInstance_bw tree, int index)
    {
        _ParentTree = tree;
    }

    /// <summary>
    /// 换装后重新加载本节点的动画(非状态节点没有动画)
    /// </summary>
    public virtual void ChangeClip()
    {
    }
}
