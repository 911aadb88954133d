/*
 * Loads cartoon trees from Resources by name and caches them, so each tree asset is deserialized
 * once. Load wraps the shared tree in a new per-caller instance every time.
 */
using UnityEngine;
using System.Collections.Generic;

public class CartoonTreeMgr_bw : Singleton<CartoonTreeMgr_bw>
{
	private Dictionary<string, CartoonTree_bw> _TreeList = new Dictionary<string, CartoonTree_bw>();

	public CartoonTreeInstance_bw Load(string name)
	{
        return new CartoonTreeInstance_bw(LoadCartoonTree_bw(name));
	}

    public CartoonTree_bw LoadCartoonTree_bw(string name)
    {
        CartoonTree_bw tree;
        if (!_TreeList.ContainsKey(name))
        {
            // The name is the Resources path; the deserialized tree is stamped with it before
            // caching.
            CartoonTreeAsset_bw asset = Resources.Load(name, typeof(CartoonTreeAsset_bw)) as CartoonTreeAsset_bw;
            tree = asset.DeSerialize();
            tree._Name = name;
            _TreeList.Add(name, tree);
        }
        else
        {
            tree = _TreeList[name];
        }
        return tree;
    }
}
