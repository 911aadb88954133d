/*
 * Hosts the battle result panels. Open copies the battle stats into fields, picks the win or lose
 * prefab path and calls LoadEndHandler at once. LoadEndHandler loads that prefab through the
 * bundle manager, instantiates it under the matching panel, copies the prefab's transform and
 * passes the stored stats to its BattleSummaryMgr_bw. ChallengeVSAiOpen_bw instead builds the
 * challenge result panel from Resources and gives it each side's share of blood, attack and
 * defence against the opposing player.
 */
using UnityEngine;
using System.Collections.Generic;
using socket_struct;

public class SummaryUINew_bw : MonoBehaviour
{
    /// <summary>
    /// Stats held between Open and LoadEndHandler.
    /// </summary>
    bool _ifWin;
    string _downloadPrefabName;
    int _totalTime;
    int _comboNum;
    int _killNum;
    int _starNum;
    int _battlePlayType;
    List<StructMonsterCount> _killMonsterList;

    public Transform _winUIPanel;
    public string _winPrefabPath;
    public Transform _faileUIPanel;
    public string _failePrefabPath;

    void LoadEndHandler()
    {
        // Loaded by path from the bundle manager; if this yields no GameObject, no panel is built.
        GameObject prefab = Global.Instance.BundleManagerN.LoadBundleResource(_downloadPrefabName, string.Empty, true, typeof(Object), true) as GameObject;
        if (prefab != null)
        {
            Transform _tra = prefab.transform;
            GameObject _UI = Object.Instantiate(prefab, _tra.position, _tra.rotation) as GameObject;
            if (_UI != null)
            {
               if(_ifWin)
               {
                  // The parent panel is chosen by the win flag.
                  _UI.transform.parent = _winUIPanel;
               }
               else
               {
                  _UI.transform.parent = _faileUIPanel;
               }
               // Transform values are copied from the prefab after parenting, so the local
               // position, scale and rotation inside the new parent match the prefab's.
               _UI.transform.position = _tra.position;
               _UI.transform.localPosition = _tra.localPosition;
               _UI.transform.localScale = _tra.localScale;
               _UI.transform.localRotation = _tra.localRotation;
               
               BattleSummaryMgr_bw BSmag = _UI.GetComponent<BattleSummaryMgr_bw>();
               if (BSmag != null)
               {
                   BSmag.Open(_ifWin, _totalTime, _comboNum, _killNum, _starNum, _killMonsterList, _battlePlayType);
               }
           
            }
        }
    }
    public void ChallengeVSAiOpen_bw(bool win, StructPlayerInfo player)
    {
        // Each share is one side's value over the sum of both sides, so self and other add up to
        // 1; e.g. blood 300 against 100 gives 0.75 and 0.25.
        float selfblood = Game.RoleBattleData.Battle.blood *1f/ (Game.RoleBattleData.Battle.blood + player.fightAttr.blood);
        float selfattack = GetSelfAttack(player);
        float selfdefent = GetSelfDefent(player);


        float otherblood = player.fightAttr.blood *1f / (Game.RoleBattleData.Battle.blood + player.fightAttr.blood);
        float otherattack = GetOtherAttack(player);
        float otherdefent = GetOtherDefent(player);
        // Loaded from Resources rather than the bundle manager, and placed under this object with
        // the prefab's local transform.
        GameObject c = Resources.Load("PrefabN/BattleSummary/BattleChallengeUI") as GameObject;
        ChallengeUI_bw challengeui = (Object.Instantiate(c) as GameObject).GetComponent<ChallengeUI_bw>();
        challengeui.transform.parent = this.transform;
        challengeui.transform.localPosition = c.transform.localPosition;
        challengeui.transform.localRotation = c.transform.localRotation;
        challengeui.transform.localScale = c.transform.localScale;
        if (challengeui != null)
        {
            challengeui.Open(win, selfblood, selfattack, selfdefent, otherblood, otherattack, otherdefent);
        }
    }

    float GetOtherAttack(StructPlayerInfo player)
    {
        // The attack share is the mean of the trick share and one profession share, chosen by the
        // local player's profession: sorcery for profession 4, common otherwise. E.g. trick 50
        // against 50 gives 0.5 and common 30 against 10 gives 0.75, so the mean is 0.625.
        float trickattack = player.fightAttr.trick_fight * 1f / (Game.RoleBattleData.Battle.trick_fight + player.fightAttr.trick_fight);
        float professionattack = 0;
        if (Game.ClientRoleInfo.profession == 4)
        {
            professionattack = player.fightAttr.sorcery_fight * 1f / (Game.RoleBattleData.Battle.sorcery_fight + player.fightAttr.sorcery_fight);
        }
        else
        {
            professionattack = player.fightAttr.common_fight * 1f / (Game.RoleBattleData.Battle.common_fight + player.fightAttr.common_fight);
        }
        return (trickattack + professionattack) / 2;
    }
    float GetOtherDefent(StructPlayerInfo player)
    {
        // Uses the same averaging as the attack shares, with the defence values.
        float trickdefence = player.fightAttr.trick_defence * 1f / (Game.RoleBattleData.Battle.trick_defence + player.fightAttr.trick_defence);
        float profdefence = 0;
        if (Game.ClientRoleInfo.profession == 4)
        {
            profdefence = player.fightAttr.sorcery_defence * 1f / (Game.RoleBattleData.Battle.sorcery_defence + player.fightAttr.sorcery_defence);
        }
        else
        {
            profdefence = player.fightAttr.common_defence * 1f / (Game.RoleBattleData.Battle.common_defence + player.fightAttr.common_defence);
        }

        return (trickdefence + profdefence) / 2;
    }

    float GetSelfAttack(StructPlayerInfo player)
    {
        // Mirror of GetOtherAttack with the local player's values as numerators, so the two
        // results sum to 1 when every sum is non-zero; if both values of a pair are 0, the float
        // division gives NaN.
        float trickattack = Game.RoleBattleData.Battle.trick_fight * 1f / (Game.RoleBattleData.Battle.trick_fight + player.fightAttr.trick_fight);
        float professionattack = 0;
        if (Game.ClientRoleInfo.profession == 4)
        {
            professionattack = Game.RoleBattleData.Battle.sorcery_fight * 1f / (Game.RoleBattleData.Battle.sorcery_fight + player.fightAttr.sorcery_fight);
        }
        else
        {
            professionattack = Game.RoleBattleData.Battle.common_fight * 1f / (Game.RoleBattleData.Battle.common_fight + player.fightAttr.common_fight);
        }
        return (trickattack + professionattack) / 2;
    }
    float GetSelfDefent(StructPlayerInfo player)
    {
        float trickdefence = Game.RoleBattleData.Battle.trick_defence *1f/ (Game.RoleBattleData.Battle.trick_defence + player.fightAttr.trick_defence);
        float profdefence = 0;
        if (Game.ClientRoleInfo.profession == 4)
        {
            profdefence = Game.RoleBattleData.Battle.sorcery_defence *1f/ (Game.RoleBattleData.Battle.sorcery_defence + player.fightAttr.sorcery_defence);
        }
        else
        {
            profdefence = Game.RoleBattleData.Battle.common_defence *1f/ (Game.RoleBattleData.Battle.common_defence + player.fightAttr.common_defence);
        }

        return (trickdefence + profdefence) / 2;
    }
    
         
    //转接端口
    public void Open(bool ifWin, int totalTime, int comboNum, int killNum, int starNum, List<StructMonsterCount> killMonsterList, int battlePlayType)
    {
        // Every value is stored before LoadEndHandler runs, because it reads them while building
        // the panel.
        _killNum = killNum;
        _starNum = starNum;
        _killMonsterList = killMonsterList;
        _ifWin = ifWin;
        _totalTime = totalTime;
        _comboNum = comboNum;
        _battlePlayType = battlePlayType;
        if (_ifWin)
        {
            _downloadPrefabName = _winPrefabPath;
        }
        else
        {
            _downloadPrefabName = _failePrefabPath;
        }
        // Called synchronously; if the prefab cannot be loaded, no panel appears.
        LoadEndHandler();
    }
}
