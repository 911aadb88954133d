/*
 * Fills the role detail labels from Game.RoleBattleData.Battle, each showing a text-table caption
 * in orange followed by the value in white, using NGUI colour tags. OnEnable refreshes at once and
 * then subscribes to three Game events, and OnDisable removes the same handlers, so labels only
 * follow changes while the component is enabled. SetRoleLevel_bw has an empty body, so level-ups
 * and city entry change no level label here.
 */
using UnityEngine;

public class RoleDetailUIMgr_bw : MonoBehaviour {

    public  UILabel _Hit;
    public  UILabel _Duck;
    public  UILabel _Crit;
    public  UILabel _Tenacity;
    public  UILabel _Brokenarmour;
    public  UILabel _Ward;
    public  UILabel _Level;
    public  UILabel _Life;
    public  UILabel _Physics_Attack;
    public  UILabel _Physics_Defence;
    public  UILabel _trick;
    public  UILabel _mentality;
    public  UILabel _Stunt_Attack;
    public  UILabel _Stunt_Defence;
    public UILabel _hurt;
    public UILabel _strong;


    /// <summary>
    /// When Battle is null every label keeps its previous text. Example: caption "X" with hit 120
    /// gives "[ff9b00]X [ffffff]120[-]", where [-] ends the white colour.
    /// </summary>
    private void SeAttribute_bw()
    {
        socket_struct.StructFightAttribute  _struct = Game.RoleBattleData.Battle;

        if ( _struct != null )
        {
            _Physics_Attack.text  = string.Format("[ff9b00]" + ExlDataMgr.GetText(9031) + " [ffffff]{0}[-]", _struct.common_fight);
            _Physics_Defence.text = string.Format("[ff9b00]" + ExlDataMgr.GetText(9037) + " [ffffff]{0}[-]", _struct.common_defence);       
            _trick.text           = string.Format("[ff9b00]" + ExlDataMgr.GetText(5406) + " [ffffff]{0}[-]", _struct.trick);
            _mentality.text       = string.Format("[ff9b00]" + ExlDataMgr.GetText(5405) + " [ffffff]{0}[-]", _struct.mentality);
            _Stunt_Attack.text    = string.Format("[ff9b00]" + ExlDataMgr.GetText(9033) + " [ffffff]{0}[-]", _struct.trick_fight);
            _Stunt_Defence.text   = string.Format("[ff9b00]" + ExlDataMgr.GetText(9039) + " [ffffff]{0}[-]", _struct.trick_defence);
            _Hit.text             = string.Format("[ff9b00]" + ExlDataMgr.GetText(9042) + " [ffffff]{0}[-]", _struct.hit);
            _Duck.text            = string.Format("[ff9b00]" + ExlDataMgr.GetText(9036) + " [ffffff]{0}[-]", _struct.dodge);
            _Crit.text            = string.Format("[ff9b00]" + ExlDataMgr.GetText(9034) + " [ffffff]{0}[-]", _struct.crit);
            _Tenacity.text        = string.Format("[ff9b00]" + ExlDataMgr.GetText(9040) + " [ffffff]{0}[-]", _struct.toughness);
            _Brokenarmour.text    = string.Format("[ff9b00]" + ExlDataMgr.GetText(9041) + " [ffffff]{0}[-]", _struct.sunder_armor);
            _Ward.text            = string.Format("[ff9b00]" + ExlDataMgr.GetText(9035) + " [ffffff]{0}[-]", _struct.parry);
            _hurt.text            = string.Format("[ff9b00]" + ExlDataMgr.GetText(9369) + " [ffffff]{0}[-]", _struct.damage);
            _strong.text          = string.Format("[ff9b00]" + ExlDataMgr.GetText(5404) + " [ffffff]{0}[-]", _struct.power);
            _Life.text            = string.Format("[ff9b00]" + ExlDataMgr.GetText(9028) + " [ffffff]{0}[-]", _struct.leftBlood);
        }
    }

    /// <summary>
    /// Reacts only when the event's flag is true; calls with false are ignored.
    /// </summary>
    private void OnChangeLevelExp_bw( bool  levelup )
    {
        if( levelup == true )
        {
            SetRoleLevel_bw();
        }
    }

    private void OnChangeAttr_bw()
    {
        SeAttribute_bw();
    }

    private void OnEnterCity_bw()
    {
        SeAttribute_bw();
        SetRoleLevel_bw();
    }

    private void SetRoleLevel_bw()
    {
    }

    private void OnDisable()
    {
        Singleton<Game>.Instance.ProcessEnterEvt -= OnEnterCity_bw;
        Singleton<Game>.Instance.ChangeBattleAttrEvt -= OnChangeAttr_bw;
        Singleton<Game>.Instance.ChangeRoleLevelExpEvt -= OnChangeLevelExp_bw;
    }

	private void OnEnable()
    {
        // Refreshing before subscribing makes the labels current on show without waiting for the
        // next event.
        OnEnterCity_bw();        
        Singleton<Game>.Instance.ProcessEnterEvt += OnEnterCity_bw;
        Singleton<Game>.Instance.ChangeBattleAttrEvt += OnChangeAttr_bw;
        Singleton<Game>.Instance.ChangeRoleLevelExpEvt += OnChangeLevelExp_bw;
    }
}
