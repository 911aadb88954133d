/*
 * Sets a city object's sprite draw depth from its world y. With depth limiting on, NearMapArea_bw
 * converts the height, clamped to just above MoveArea_bw.TopMax, into a depth; otherwise the y
 * value truncated to an int is used.
 */
using UnityEngine;
using EasyMotion2D;


public class CityHallObj_bw : MonoBehaviour
{
    protected EasyMotion2D.SpriteRenderer _SpriteRender;
    MoveArea_bw _RangeMove;
    NearMapArea_bw _RangeNear;
    bool _DepthLimit = true;
    public void UpdateDepthLevel_bw()
    {
        GameObject NearMap = GameObject.Find("NearMap");
        if (NearMap == null)
        {
            // A missing NearMap only logs an error, so the area components keep whatever they held
            // before.
            Debug.LogError("map cant load");
        }
        else
        {
            _RangeMove = NearMap.GetComponent<MoveArea_bw>();
            _RangeNear = NearMap.GetComponent<NearMapArea_bw>();
        }

        if (_SpriteRender == null)
            _SpriteRender = this.GetComponent<EasyMotion2D.SpriteRenderer>();

        float height = this.transform.position.y;

        if (_DepthLimit)
        {
            // A y at or above TopMax is replaced by TopMax + 1.
            _SpriteRender.depth =  _RangeNear.UpdateNearDepth(height < _RangeMove.TopMax ? height : _RangeMove.TopMax + 1);
        }
        else
        {
            _SpriteRender.depth = (int)height; 
        }
    }
}
