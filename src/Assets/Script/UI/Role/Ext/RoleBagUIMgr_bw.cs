/*
 * Switches a role panel between three exclusive sub-views (bag, detail, attribute) by activating
 * one root object and deactivating the other two. The parameterless public methods are entry
 * points into SetRoleUIState_bw, and Awake starts on the bag view. The attribute entry also shows
 * or hides the obj entries from the VIP table row one level above the player's VIP level.
 */
using UnityEngine;
public class RoleBagUIMgr_bw : MonoBehaviour
{
    public  GameObject      _BagGO;
    public  GameObject      _DetailGO;
    public GameObject       _AttributeGO;
    public UISlicedSprite   _BagBtn;
    public UISlicedSprite   _DetailBtn;
    public UISlicedSprite   _AttributeBtn;
    public GameObject[] obj;
    private Vector3 _ScaleSmall;
    private Vector3 _ScaleBig;
    public enum ERoleUIState
    {
        RoleUI_Bag,
        RoleUI_Detail,
        RoleUI_Attribute,
    }
    /// <summary>
    /// Set to 0, 1 or 2 for bag, detail and attribute; stays -1 only until Awake's first call.
    /// </summary>
    private int _RoleUIFlag = -1;
	public void SetRoleUIState_bw ( ERoleUIState  status )
	{
		if( ERoleUIState.RoleUI_Bag == status )
        {
            _RoleUIFlag = 0;
            _BagGO.SetActiveRecursively( true );
            _DetailGO.SetActiveRecursively( false );
            _AttributeGO.SetActiveRecursively( false );
        }
        else if( ERoleUIState.RoleUI_Detail == status )
        {
            _RoleUIFlag = 1;
            _BagGO.SetActiveRecursively( false );
            _DetailGO.SetActiveRecursively( true );
            _AttributeGO.SetActiveRecursively( false );
        }
        else if ( ERoleUIState.RoleUI_Attribute == status )
        {
            _RoleUIFlag = 2;
            _BagGO.SetActiveRecursively( false );
            _DetailGO.SetActiveRecursively( false );
            
            // Activation and the cultivation refresh run only when the attribute view goes from
            // hidden to shown, so repeated calls while it is visible do not refresh it again.
            if(  _AttributeGO.active == false )
            {
                _AttributeGO.SetActiveRecursively( true );
                if( Game.AttrMgr.isSave == false )
                {
					CultivateFairyUI_bw com = _AttributeGO.GetComponent < CultivateFairyUI_bw > ();
					com.Refresh_bw (Game.AttrMgr.attr0.ToString(),Game.AttrMgr.attr1.ToString(),Game.AttrMgr.attr2.ToString(),Game.AttrMgr.isSave);
                }
            }          
        }
    }
    
    public void SetRoleUIStateAttribute_bw ()
    {
        SetRoleUIState_bw(ERoleUIState.RoleUI_Attribute );
        int level = Game.VipMgr.Vip.Level;
        // Reads the row one above the current level, e.g. VIP level 3 reads row index 4.
        ExlRow_bw  exlrow = ExlDataMgr.Vip.GetRowByIndex(level + 1);
        // Three outcomes: Function_7 == 1 with Function_8 == 0 shows entries 0..3 and hides the
        // rest (with 6 entries, 4 and 5 are hidden); Function_8 == 1 shows all; anything else
        // hides all.
        if ((int)exlrow.GetRowField(ExlField_Vip.Function_7) == 1 && (int)exlrow.GetRowField(ExlField_Vip.Function_8) == 0)
        {
            for (int i = 0; i <obj.Length; i++)
            {
                if (i <= 3)
                {
                    obj[i].SetActive(true);
                }
                else
                {
                    obj[i].SetActive(false);

                }
            }
        }
        else if ((int)exlrow.GetRowField(ExlField_Vip.Function_8) == 1)
        {
            for (int i = 0; i < obj.Length; i++)
            {
                obj[i].SetActive(true);
            }
        }
        else
        {
            for (int i = 0; i < obj.Length; i++)
            {
                obj[i].SetActive(false);
            }
        }
    }
    public void  SetRoleUIStateDetail_bw()
    {
        SetRoleUIState_bw(ERoleUIState.RoleUI_Detail );
    }
    public void SetRoleUIStateBag_bw()
    {
        SetRoleUIState_bw(ERoleUIState.RoleUI_Bag);
    }
    void Awake()
    {
        _ScaleSmall             = new Vector3( 100,41,1 );
        _ScaleBig               = new Vector3(110,46,1);
        SetRoleUIState_bw( ERoleUIState.RoleUI_Bag );
    }
}
