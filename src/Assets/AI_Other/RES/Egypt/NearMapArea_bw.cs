/*
 * Maps a Y position to an integer depth: UpdateNearDepth scales 0..NearArea onto 0–500, and
 * UpdateMiddleDepth maps Y 400..700 onto 510 down to 501; a gizmo can outline the near band.
 */
using UnityEngine;

public class NearMapArea_bw : MonoBehaviour {
    public bool DrawArea;
    public int NearArea = 700;
    private Texture2D _drawTx2D;

    public int UpdateNearDepth( float positionY)
    {
        // With NearArea 700, y 350 gives 250, and y 1000 gives 714, which is clamped to 500.
        return Mathf.Clamp((int)(500f * positionY / NearArea), 0, 500);
    }
    
    void OnDrawGizmos() {
        if (DrawArea) {
            if (_drawTx2D == null) {
                _drawTx2D = new Texture2D(1, 1);
                Color backgroundColor = new Color(1, 1, 1, 0.3f);
                _drawTx2D.SetPixel(0, 0, backgroundColor);
                _drawTx2D.Apply();
            }

            Gizmos.DrawGUITexture(new Rect(0, 0, 3600, NearArea), _drawTx2D);
        }
    }

    public int UpdateMiddleDepth(float positionY)
    {
        float deepArea = 300;
        float positionZ = positionY - 400;
        // For example, y 550 gives z 150, then 9 * 0.5 + 501 = 505.5, truncated to 505; any y
        // below 400 clamps to 510.
        return Mathf.Clamp((int)(9f * (1f - positionZ / deepArea) + 501f), 501, 510);
    }
}
