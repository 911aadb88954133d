/*
 * Shows a beginner-guide arrow with text on one of three sides of a target, then keeps it placed
 * at the target plus the guide entry's offsets every frame. Open_bw stores the target and entry
 * that LateUpdate reads, and HideArrow_bw and HideBlock hide what Open_bw showed.
 */
using UnityEngine;

// 对话框
public class GuideIcon_bw : MonoBehaviour 
{

    /// <summary>
    /// Target being followed; this is separate from the public _transform, which is the object that
    /// gets moved.
    /// </summary>
    private Transform _Transform;

    // 对应的引导框信息
    private GuidePopUp_bw _GuidePopUp;
    public UILabel _labLeft;
    public UILabel _labRight;
    public UILabel _labDown;
    public GameObject _left;
    public GameObject _right;
    public GameObject _down;
    public Transform _transform;
    public GameObject _gameObject;
    public GameObject _GuideBlock;

	// Use this for initialization
	void Start ()
    {
        if (_gameObject != null)
        {
            _gameObject.SetActive(true);
        }
	}

    // 打开引导游戏框
    public void Open_bw(GuidePopUp_bw pop, Transform targetTrans)
    {
        // The block is shown even for Param 0, which returns before storing a new target, so a
        // target from an earlier call keeps being followed.
        _GuideBlock.SetActiveRecursively(true);
        if (pop.Param == 0)
        {
            return;
        }

        this.gameObject.active = true;

        // Param 1, 2 and 3 show the right, down and left arrow; any other value shows no arrow but
        // still stores the target.
        if (pop.Param == 1)
        {
            if (_gameObject != null)
            {
                _gameObject.SetActive(true);
                _transform.gameObject.SetActive(true);                
            }  
            _right.SetActiveRecursively(true);
            _labRight.text = pop.Text;
        }
        else if (pop.Param == 2)
        {
            if (_gameObject != null)
            {
                _gameObject.SetActive(true);
                _transform.gameObject.SetActive(true);
            }
            _down.SetActiveRecursively(true);
            _labDown.text = pop.Text;
        }
        else if (pop.Param == 3)
        {
            if (_gameObject != null)
            {
                _gameObject.SetActive(true);
                _transform.gameObject.SetActive(true);
            }
            _left.SetActiveRecursively(true);
            _labLeft.text = pop.Text;
        }

        _Transform = targetTrans;
        _GuidePopUp = pop;
        
    }

    public void HideBlock()
    {
        _GuideBlock.SetActiveRecursively(false);
    }

    public void HideArrow_bw()
    {
        _left.SetActiveRecursively(false);
        _right.SetActiveRecursively(false);
        _down.SetActiveRecursively(false);
    }

    /// <summary>
    /// Runs after every Update, so a target moved this frame is followed. It copies the world
    /// position, adds the offsets in local space and fixes z at -20; a local x of 100 with OffsetX
    /// 10 and OffsetX_1 5 ends at 115.
    /// </summary>
    private void LateUpdate()
    {
        if (_Transform != null)
        {            
            // 跟随按钮的位置改变
            Vector3 localPosition = _Transform.position;
            _transform.position = localPosition;

            localPosition = _transform.localPosition;
            localPosition.x += _GuidePopUp.OffsetX;
            localPosition.x += _GuidePopUp.OffsetX_1;


            localPosition.y += _GuidePopUp.OffsetY;


            localPosition.z = -20.0f;
            _transform.localPosition = localPosition;
        }

    }
	
}
