/*
 * Creates and tracks player info widgets keyed by a long session id. AddPlayerInfo_bw instantiates
 * a big or small prefab under this transform and stacks it vertically, using a position array and
 * a counter for each kind. It then gives the widget a head material by insertion order and records
 * it. GetPlayerInfo_bw and PlayerInfos expose the widgets, and DestroyAll_bw destroys each widget,
 * clears the material textures and destroys the panel.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIPlayerDataPanel_bw : MonoBehaviour
{
    //big info data 
    public GameObject _bigPlayerInfoPrefab;
    /// <summary>
    /// Counts big widgets created so far to pick the next y from _bigUIInfoPositions; it is never
    /// decremented.
    /// </summary>
    private int _bigPlayerInfoIndex;
    //small info data 
    public GameObject _smallPlayerInfoPrefab;
    private int _smallPlayerInfoIndex;
    /// <summary>
    /// Y positions in creation order; widgets past the end of an array keep the prefab's y.
    /// </summary>
    public float[] _smallUIInfoPositions;
    public float[] _bigUIInfoPositions;
    private Dictionary<long, UIPlayerData_bw> _playerDataList;
    /// <summary>
    /// The nth widget added gets _playerInfoMats[n] while the array lasts.
    /// </summary>
    public Material[] _playerInfoMats;

    public void DestroyAll_bw()
    {
        if (_bigPlayerInfoPrefab != null)
        {
            _bigPlayerInfoPrefab = null;
        }
        if (_smallPlayerInfoPrefab != null)
        {
            _smallPlayerInfoPrefab = null;
        }
        if (_bigUIInfoPositions != null)
        {
            _bigUIInfoPositions = null;
        }
        if (_smallUIInfoPositions != null)
        {
            _smallUIInfoPositions = null;
        }
        if (_playerDataList != null)
        {
            foreach (UIPlayerData_bw pData in _playerDataList.Values)
            {
                if (pData != null)
                {
                    pData.DestroyAll_bw();
                }
            }
            _playerDataList.Clear();
            _playerDataList = null;
        }
        // Only the textures are cleared; the material array itself is kept.
        if (_playerInfoMats != null)
        {
			foreach(Material data in _playerInfoMats)
			{
				if(data != null && data.mainTexture != null)
				{
					data.mainTexture = null;
				}
			}
        }

        //self
        Destroy(this.gameObject);
    }

    public Dictionary<long, UIPlayerData_bw> PlayerInfos
    {
       get{return _playerDataList;}
    }

    public UIPlayerData_bw GetPlayerInfo_bw(long session)
    {
        if ((_playerDataList != null) && _playerDataList.ContainsKey(session))
        {
            return _playerDataList[session];
        }
        return null;
    }
    
    public void UIPlayerDataPanelInit_bw()
    {
        // Creates one big (type 0) and one small entry in advance and hides them. Later
        // AddPlayerInfo_bw calls with the same sessions return null because those keys exist.
        UIPlayerData_bw uiPlayerInfo = AddPlayerInfo_bw(0, 110, string.Empty, 1, 1.0f);
        uiPlayerInfo.Visible = false;
        uiPlayerInfo = AddPlayerInfo_bw(1, 119, string.Empty, 1, 1.0f);
        uiPlayerInfo.Visible = false;
    }

    public void HideAllPlayerInfoUI_bw()
    {
        if (_playerDataList != null)
        {
            foreach (UIPlayerData_bw data in _playerDataList.Values)
            {
                if (data != null)
                {
                    data.Visible = false;
                }
            }
        }
    }

    //add a playerinfo node
    public UIPlayerData_bw AddPlayerInfo_bw(int t, long s, string n, int l, float lf)
    {
        if (s > 0)
        {
            if (_playerDataList == null)
            {
                _playerDataList = new Dictionary<long, UIPlayerData_bw>();
            }
            if (!_playerDataList.ContainsKey(s))
            {
                GameObject infoObject = null;
                // A request for a big widget with no big prefab assigned falls through to the
                // small prefab.
                if ((t == 0) && (_bigPlayerInfoPrefab != null))
                {
                    Transform tf = _bigPlayerInfoPrefab.transform;
                    infoObject = (GameObject)Instantiate(_bigPlayerInfoPrefab, tf.position, tf.rotation);
                    infoObject.transform.parent = transform;
                    // The prefab's world position is applied as the local position under this
                    // panel.
                    Vector3 pos = tf.position;
                    if (_bigUIInfoPositions != null && _bigPlayerInfoIndex < _bigUIInfoPositions.Length)
                    {
                        pos.y = _bigUIInfoPositions[_bigPlayerInfoIndex];
                    }
                    ++_bigPlayerInfoIndex;
                    infoObject.transform.localPosition = pos;
                    infoObject.transform.localRotation = tf.rotation;
                    infoObject.transform.localScale = tf.localScale;
                }
                else if (_smallPlayerInfoPrefab != null)
                {
                    Transform tf = _smallPlayerInfoPrefab.transform;
                    infoObject = (GameObject)Instantiate(_smallPlayerInfoPrefab, tf.position, tf.rotation);
                    infoObject.transform.parent = transform;
                    Vector3 pos = tf.position;
                    if (_smallUIInfoPositions != null && _smallPlayerInfoIndex < _smallUIInfoPositions.Length)
                    {
                        // Small widgets get x set to 0 only when a y slot exists for them.
                        pos.x = 0;
                        pos.y = _smallUIInfoPositions[_smallPlayerInfoIndex];
                    }
                    ++_smallPlayerInfoIndex;
                    infoObject.transform.localPosition = pos;
                    infoObject.transform.localRotation = tf.rotation;
                    infoObject.transform.localScale = tf.localScale;
                }

                if (infoObject != null)
                {
                    UIPlayerData_bw pData = infoObject.GetComponent<UIPlayerData_bw>();

					// Count is read before Add, so it is this widget's zero-based insertion index.
					if(_playerInfoMats != null && _playerInfoMats.Length > _playerDataList.Count){
						pData._headTx2D.material = _playerInfoMats[_playerDataList.Count];
					}
                    pData.SetPlayerName_bw(l, n);
                    pData.SetPlayerLife_bw(lf, lf);
                    pData._deadTx2D.gameObject.SetActiveRecursively(false);
                    _playerDataList.Add(s, pData);
                    return pData;
                }
            }
            //default to return null.
        }
        return null;
    }
}
