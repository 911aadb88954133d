/*
 * Draws the tower selection map, with one button per battle type starting at 1000. On enable it
 * reads each button's head icon and name from the chapter table. ShowNode first resets every
 * button to disabled with a blank head and every arrow to gray. It then unlocks the first N
 * buttons, gives them their icons and turns the arrows between them gold. Finally it moves a
 * marker next to the button of the current battle type.
 */
using UnityEngine;
using System.Collections.Generic;

public class appDemonMapControl : MonoBehaviour {

    public GameObject[] m_demonButton;
    public UILabel[] m_demonName;
    public UISprite[] m_arrows;
    List<string> m_heads;
    public GameObject m_currentPosImg;
    private string m_goldArrow = "jiantou-1";
    private string m_grayArrow = "jiantou-2";
    private string m_noneHeadIcon = "Textures_New/NPC/head/n_head_none";
    // Use this for initialization
	void Start () {
	
	}


    void OnEnable()
    {
        InitImage();

    }
	// Update is called once per frame
	void Update () {
	}

    /// <summary>
    /// Button k maps to battle type 1000 + k. m_demonName must be at least as long as
    /// m_demonButton, and m_heads is rebuilt on every enable.
    /// </summary>
    private void InitImage()
    {
        m_heads = new List<string>();
        int i = 1000;
        foreach (GameObject child in m_demonButton)
        {
          string name =   ExlField_Chapters.GetIcon(i);
          m_heads.Add(name);
          m_demonName[i - 1000].text = ExlField_Chapters.GetBattleNameById(i);
          ++i;
        }
    }

    public void ShowNode(int index)
    {
        foreach (GameObject x in m_demonButton)
        {
            x.GetComponent<BoxCollider>().enabled = false;
            UITexture m_tx = x.GetComponentInChildren<UITexture>();
            m_tx.material = Singleton<MaterialRenderMgr_bw>.Instance.ObtainTextureMaterial_bw(m_noneHeadIcon, m_tx, true);          
        }
        foreach (UISprite x in m_arrows)
        {
            x.spriteName = m_grayArrow;
        }
        for (int i = 0; i < index; ++i)
        {
            m_demonButton[i].gameObject.SetActiveRecursively(true);
            m_demonButton[i].GetComponent<BoxCollider>().enabled = true;
            UITexture m_tx = m_demonButton[i].GetComponentInChildren<UITexture>();

            m_tx.material = Singleton<MaterialRenderMgr_bw>.Instance.ObtainTextureMaterial_bw(m_heads[i],m_tx,true);
            m_tx.depth = 4;
            // Arrow i-1 sits between nodes i-1 and i, so it turns gold only when both nodes are
            // unlocked.
            if (i>0)
            {
                m_arrows[i - 1].spriteName = m_goldArrow;
            }
        }

        // The marker is placed at a fixed offset from the current battle type's button, for
        // example button 2 for type 1002.
        Vector3 targetPos = m_demonButton[Game.TowerMgr.curBattleType-1000].transform.localPosition;
        targetPos.x -= 1.7f;
        targetPos.y -= 4.0f;
        m_currentPosImg.transform.localPosition = targetPos;
    }
}
