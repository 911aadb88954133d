/*
 * Holds the name label and new-server marker for one gate button in the server picker.
 */
using UnityEngine;

public class ServerItemUI_bw : MonoBehaviour
{
    public UILabel _ServerName;
    public UISprite _NewServer;

    public int QufuId;
    void Awake()
    {
        _ServerName.text = string.Empty;       
        _NewServer.gameObject.SetActive(false);
}

    public void Init_bw(string name,int isNew)
    {
        _ServerName.text = name;
        // Only turns the marker on; Skip_bw sets it either way from the value kept in QufuId.
        if (isNew > 0)
        {
            _NewServer.gameObject.SetActive(true);
        }
    }

    public void Skip_bw(int isNew)
    {
        if (isNew>0)
        {
            _NewServer.gameObject.SetActive(true);
        }
        else
        {
            _NewServer.gameObject.SetActive(false);
        }
      
    }
}
