/*
 * Shows a battle message in the label and makes the message object visible, switching its
 * hierarchy only when the active state actually changes.
 */
using UnityEngine;

public class BattlePlayMessage_bw : MonoBehaviour
{
    public UILabel _battlePlayMsg;

    public bool Visible
    {
        get { return gameObject.active; }
        set
        {
            if (value != gameObject.active)
            {
                gameObject.SetActiveRecursively(value);
            }
        }
    }

    public void BattlePlayMsgDisplay(string msg)
    {
        if (_battlePlayMsg != null)
        {
            _battlePlayMsg.text = msg;
            Visible = true;
        }
    }
}
