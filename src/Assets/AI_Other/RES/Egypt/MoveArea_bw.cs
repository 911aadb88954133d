/*
 * Draws, only in the editor and only when DrawCanMove is set, a translucent white rectangle from
 * LeftMax to RightMax across and from TopMax to BottomMax down, using one lazily built 1x1
 * texture.
 */
using UnityEngine;

public class MoveArea_bw : MonoBehaviour {

    public int BottomMax;
    public int LeftMax;
    public int TopMax = 400;
    public int RightMax = 1000;

    private Texture2D _drawTx2D;
    public bool DrawCanMove;
    
    void OnDrawGizmos() {
        if (DrawCanMove) {
            if (_drawTx2D == null) {
                _drawTx2D = new Texture2D(1, 1);
                Color backgroundColor = new Color(1, 1, 1, 0.3f);
                _drawTx2D.SetPixel(0, 0, backgroundColor);
                _drawTx2D.Apply();
            }

            Gizmos.DrawGUITexture(new Rect(LeftMax,TopMax, RightMax - LeftMax , BottomMax - TopMax), _drawTx2D); 
        }
    }
}
