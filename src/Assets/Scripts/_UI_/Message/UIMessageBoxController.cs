/*
 * Controls one message box. Awake hides Box, and Start shows it again and sets up the cancel
 * button. Each click handler first notifies the optional callback object through SendMessage, then
 * calls the mOnOK or mOnCancel delegate, and then destroys this object.
 */
using UnityEngine;

public class UIMessageBoxController : MonoBehaviour {

    private GameObject _CallbackGO;

    public GameObject CallbackGO
    {
        set { _CallbackGO = value; }
    }

     public string Message
    {
        get { return m_LabelMessage.text; }
        set { m_LabelMessage.text = value; }
    }

    public GameObject Box;
    public MessageBox.OnCancel mOnCancel;
    public MessageBox.OnOK mOnOK;
    public UIImageButton m_CancelBtn;
    public UIImageButton m_OkBtn;
    /// <summary>
    /// Stays true unless the cancel button starts inactive, which makes this an OK-only box.
    /// </summary>
    bool _CanCancel = true;

    void OnClickCancel()
    {
        if (_CallbackGO)
        {
            _CallbackGO.SendMessage("OnMessageBoxClickCancel", SendMessageOptions.DontRequireReceiver);
        }

        if (mOnCancel != null)
        {
            mOnCancel();
        }
        Destroy(gameObject);
    }

    void OnClickOK()
    {
        if (_CallbackGO)
        {
            _CallbackGO.SendMessage("OnMessageBoxClickOK", SendMessageOptions.DontRequireReceiver);
        }
        if (mOnOK != null)
        {
            mOnOK();
        }
        Destroy(gameObject);
       
    }

    public UILabel m_LabelMessage;
    void Start()
    {
        if (Box != null)
        {
            if (!Box.active) Box.SetActive(true);
        }
        
       if (m_CancelBtn != null)
        {
            // A cancel button that is inactive in the prefab stays hidden; an active one is
            // deactivated and then reactivated recursively, so it ends up active.
            if (!m_CancelBtn.gameObject.active) _CanCancel = false;

            else m_CancelBtn.gameObject.SetActiveRecursively(false);

            if (_CanCancel) m_CancelBtn.gameObject.SetActiveRecursively(true);
        }
    }

    void Awake()
    {
        if (Box != null) Box.SetActive(false);
    }
}
