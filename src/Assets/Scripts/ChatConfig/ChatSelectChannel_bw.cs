/*
 * Dropdown for choosing a chat channel: clicking the current-channel button shows or hides all the
 * choice buttons, and _bOpen tracks which. Enabling always resets the list to closed.
 */
using UnityEngine;

public class ChatSelectChannel_bw : MonoBehaviour {
    //array cell click button    
    public GameObject[] chooseButton;
    public UILabel currentChannelText;
    public bool _bOpen = false;               //是否打开子选项框
    public void OnClick()
    {
        if (_bOpen)
        {
            CloseChannelBtn();
        }
        else
        {
            OpenChannelBtn();
        }
    }    

    void OnEnable()
    {
        Reset();
    }

   /// <summary>
   /// Hides the buttons without clearing _bOpen, so if it was true the next OnClick closes instead
   /// of opening.
   /// </summary>
   public void DisbleButtons()
   {
       for(int i = 0; i <chooseButton.Length;i++)
       {
           chooseButton[i].SetActiveRecursively(false);
       }
   }
    //open childrens
    public void OpenChannelBtn()
    {
        foreach(GameObject obj in chooseButton)
        {
            obj.SetActiveRecursively(true);
        }
        _bOpen = true;
    }
    //close children
    public void CloseChannelBtn()
    {
        foreach(GameObject obj in chooseButton)
        {
            obj.SetActiveRecursively(false);
        }


        _bOpen = false;
    }
    //refresh
    public void Reset()
    {
        CloseChannelBtn();
    }

    //设置文本并关闭
    public void SetPersonText()
    {
        // Shows the private tab's text and closes the list in one step.
        SetCurrentText(ExlDataMgr.GetText(ExlField_Text.Chat_Tab_Person));
        CloseChannelBtn();
    }

    //设置文本显示
    public void SetCurrentText(string text)
    {
        currentChannelText.text = currentChannelText.font.GetPrintText(text, 5.0f, false, true);
    }
}
