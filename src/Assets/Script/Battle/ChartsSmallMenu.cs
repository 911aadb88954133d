/*
 * Menu for one listed player. SetPlayer must be called first to store that player's name and id.
 * Each button handler hides the whole menu and then sends one request: a friend add by name, a
 * challenge by id, or an equipment query by id. The equipment query is sent only when the id is
 * not the local role's own.
 */
using UnityEngine;
using static Game;

public class ChartsSmallMenu : MonoBehaviour
{
    public GameObject[] BtnS;
    public GameObject MainBtn;
    public GameObject BackGround;
    public GameObject MainOptionLine;

    private Vector2 size = Vector2.zero;

    private long _lPlayerID;
    private string _sPlayerName;

    public GameObject _objMainUI;

    public void AddFriendEvt()
    {
        gameObject.SetActiveRecursively(false);
        GameSendMsg.FriendAddition_bw(_sPlayerName);
    }

    public void OnChallenge()
    {
        gameObject.SetActiveRecursively(false);
        GameSendMsg.SendChallenge_bw(_lPlayerID);
    }

    public void ShowEquip()
    {
        if (_lPlayerID != ClientRoleInfo.role_id)
        {
            GameSendMsg.GetOtherRoleEquipInfo(_lPlayerID);
        }
        gameObject.SetActiveRecursively(false);
    }

    public void OnSetMainUI(GameObject obj)
    {
        _objMainUI = obj;
    }

    public void SetPlayer(string name, long id)
    {
        _lPlayerID = id;
        _sPlayerName = name;
    }
}
