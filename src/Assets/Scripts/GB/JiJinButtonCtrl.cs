/*
 * Drives one growth-fund reward button. The manager fills it through RefreshButton, which stores
 * the level and parent object; GetFundReward later shows a 5-second loading cover and passes that
 * stored level to the JiJinButtonManager on the parent.
 */
using UnityEngine;

//成长基金按钮控制
public class JiJinButtonCtrl : MonoBehaviour
{
    public UILabel buttonLabel;
    public UILabel titleLabel;
    public int _level;
    public UIImageButton button;
    public GameObject Parent;

    public void setButtonText(string text)
    {
        buttonLabel.text = text;
    }

    public void setLabelText(string text)
    {
        titleLabel.text = text;
    }

    private void GetFundReward()
    {
        LittleLoading.Open(5f, true);
        Parent.GetComponent<JiJinButtonManager>().GetFundReward(_level);
    }

    /// <summary>
    /// Must run before GetFundReward, since that method relies on _level and Parent set here. A
    /// claimed entry disables the button and shows game text 3029 in white markup instead of the
    /// reward description; an unclaimed one re-enables it and shows the given text.
    /// </summary>
    public void RefreshButton(bool isBuyed, bool isGot, string ButtonLabelText, string TitleText, int level, GameObject ParentGO)
    {
        titleLabel.text = "[ffff00]" + TitleText + "[-]";
        _level = level;
        Parent = ParentGO;
        if (isGot)
        {
            button.enable = false;
            if (level == 30 || level == 45 || level == 60)
            {
                buttonLabel.text = "[ffffff]" + ExlDataMgr.GetText(GCGameText_bw.GC_Text_3029).ToString() + "[-]";
            }
            else
            {
                buttonLabel.text = "[ffffff]" + ExlDataMgr.GetText(GCGameText_bw.GC_Text_3029).ToString() + "[-]";
            }

            return;
        }
        else
        {
            button.enable = true;
            buttonLabel.text = ButtonLabelText;
            if (Game.ClientRoleInfo.role_level < level)
            {
            }
            if (isBuyed == false)
            {
            }
        }
    }
}
