/*
 * Handles one tooltip button for a given item and button id. A click tries to use the item; on
 * success it asks the owning manager to hide, and on failure it disables the button. Game's
 * EnableBtnEvt enables the button again later.
 */
using UnityEngine;

public class ToolTipsRespBtnClick_bw : MonoBehaviour
{
    private GameObject _Mgr;

    private ClientItemSeed _ItemData;
    private int _Order;

    private void OnEnabelBtn_bw()
    {
        gameObject.GetComponent<UIImageButton>().enable = true;
    }

    public void InitData_bw(GameObject ctrl, ClientItemSeed item, int order)
    {
        this._Mgr = ctrl;
        this._ItemData = item;
        this._Order = order;
    }

    void OnClick()
    {
        if (ItemApplication.OnUseItem_bw(_ItemData, _Order))
        {
            // DontRequireReceiver means nothing fails if the manager has no HidePanel_bw.
            _Mgr.SendMessage("HidePanel_bw", SendMessageOptions.DontRequireReceiver);
        }

        else
        {
            gameObject.GetComponent<UIImageButton>().enable = false;
        }
    }

    void OnDestroy()
    {
        Game.Instance.EnableBtnEvt -= OnEnabelBtn_bw;
    }

    void OnEnable()
    {
        // Removing first keeps a single subscription when the object is enabled more than once.
        Game.Instance.EnableBtnEvt -= OnEnabelBtn_bw;
        Game.Instance.EnableBtnEvt += OnEnabelBtn_bw;
    }

    void Start()
    {
        gameObject.GetComponent<UIImageButton>().enable = true;
    }
}
