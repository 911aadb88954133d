/*
 * Sets a sprite's draw depth from its world y every frame, using the MoveArea_bw and
 * NearMapArea_bw components on the scene object named "NearMap". If that object is missing, Start
 * logs an error and Update does nothing.
 */
using UnityEngine;

public class UpdateDepth : MonoBehaviour {

    NearMapArea_bw mNearRange = null;      // 靠近裁剪距离
    MoveArea_bw mMoveRange = null;         // 可移动范围

    EasyMotion2D.SpriteRenderer mSpriteRenderer = null;

    bool mDepthLimit = true;

    void Update()
    {
        if (mSpriteRenderer != null && mMoveRange != null && mNearRange != null)
        {
            float z = transform.position.y;
        if (mSpriteRenderer != null && mNearRange != null)
        {
            if (mDepthLimit)
            {
                // y is capped at TopMax before conversion; for example, y = 350 with TopMax = 300
                // passes 300.
                mSpriteRenderer.depth = mNearRange.UpdateNearDepth(z < mMoveRange.TopMax ? z : mMoveRange.TopMax);
            }
            else
            {
                // Without the limit, the depth is y truncated toward zero, so 12.7 gives 12.
                mSpriteRenderer.depth = (int)z;
            }
        }
        }
    }

    void Start()
    {
        Debug.Log("------------UpdateDepth Start");
        mSpriteRenderer = GetComponent<EasyMotion2D.SpriteRenderer>();
        GameObject _gameObj = GameObject.Find("NearMap");
        if (_gameObj == null)
        {
			Debug.LogError("no map load");
            return;
        }
        mMoveRange = _gameObj.GetComponent<MoveArea_bw>();
        mNearRange = _gameObj.GetComponent<NearMapArea_bw>();
    }
}
