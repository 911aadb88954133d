/*
 * Builds an item tooltip or a login award tooltip from XML. Each tooltip follows the same order:
 * clear the previous widgets, place _MoveGO, parse label, compose, separator and button nodes into
 * widgets, lay them out and size the backgrounds, then position the panel by screen half.
 * Main-column widgets go under _Collector and rune labels under _RuneCollector. The _BGSize and
 * _BGRuneSize setters also rewrite _MoveGO's BoxCollider and positions, so _BGSize must be
 * assigned before _BGRuneSize.
 */
using System.Xml;
using System;
using UnityEngine;
using System.Collections;

public class ToolTipsMgr_bw : MonoBehaviour
{
    /// <summary>
    /// Used for labels with fontSize 24 or more; _FontYH20 is used for smaller ones.
    /// </summary>
    public  GameObject _FontYH20;
    public GameObject _FontYH24;

    /// <summary>
    /// Its BoxCollider and position are rewritten by the _BGSize and _BGRuneSize setters.
    /// </summary>
    public GameObject _MoveGO;
    public GameObject _RuneMoveGO;

    public GameObject _BG;
    public GameObject _RuneBG;

    public GameObject _Collector;
    public GameObject _RuneCollector;

    private Transform _UIRoot;
    private Camera _UICamera;
    
    /// <summary>
    /// The item whose tooltip is shown; every button made by AddButton receives it.
    /// </summary>
    private ClientItemSeed _ItemInfo;
    /// <summary>
    /// Set only when InitData_bw finds the UI root; otherwise initialisation is tried again later.
    /// </summary>
    private bool _Init;

    /// <summary>
    /// Holds ResultGO entries laid out top to bottom by OnInitTipsUI_bw; _BtnList entries form a
    /// row below them.
    /// </summary>
    private ArrayList _ResultList;
    private ArrayList _BtnList;
    private ArrayList _RuneList;

    /// <summary>
    /// Vertical gap between rows, and between the last row and the button row.
    /// </summary>
    public static readonly int _MgrSpace = 7;
    /// <summary>
    /// Horizontal gap between adjacent buttons.
    /// </summary>
    public static readonly int _BtnSpace = 8;

    public static readonly int _FixedX = 3;
    public static readonly int _FixedY = 9;

    /// <summary>
    /// One created widget plus the size the layout uses for it. bSepator 1 makes the layout centre
    /// it and stretch its x scale to the content width; bCompose marks compose labels.
    /// </summary>
    class ResultGO
    {
        public GameObject go;
        public Vector2 boundSize;
        public int bSepator;
        public int bCompose;

        public ResultGO(GameObject obj,Vector2 size,int bSep = 0,int bCompose = 0)
        {
            this.go = obj;
            this.boundSize = size;
            this.bSepator = bSep;
            this.bCompose = bCompose;
        }
    }

    /// <summary>
    /// The label's scale equals the font size, and the returned bound is the printed size
    /// multiplied by it, so layout works in the same local units as the scaled label. The pivot is
    /// cast straight to the NGUI pivot enum.
    /// </summary>
    private ResultGO AddLable(Color color, float fontSize, string content, int pivot)
    {
        UILabel lbl = NGUITools.AddWidget<UILabel>(_Collector);
        lbl.depth = 1;
        lbl.font = fontSize >= 24 ? _FontYH24.GetComponent<UIFont>() : _FontYH20.GetComponent<UIFont>();
        lbl.color = color;
        lbl.text = content;
        Vector3 scale = lbl.transform.localScale;
        scale.Set(fontSize, fontSize, 1f);
        lbl.transform.localScale = scale;
        lbl.pivot = (UIWidget.Pivot)pivot;
        var boundSize = lbl.font.MakePrintedSize(content, 0, true);
        boundSize *= fontSize;

        return new ResultGO(lbl.gameObject, boundSize);
    }

    /// <summary>
    /// Same as AddLable, but the label is parented to _RuneCollector.
    /// </summary>
    private ResultGO AddRuneLable(Color color, float fontSize, string content, int pivot)
    {
        UILabel lbl = NGUITools.AddWidget<UILabel>(_RuneCollector);
        lbl.depth = 1;
        lbl.font = fontSize >= 24 ? _FontYH24.GetComponent<UIFont>() : _FontYH20.GetComponent<UIFont>();
        lbl.color = color;
        lbl.text = content;
        Vector3 scale = lbl.transform.localScale;
        scale.Set(fontSize, fontSize, 1f);
        lbl.transform.localScale = scale;
        lbl.pivot = (UIWidget.Pivot)pivot;
        var boundSize = lbl.font.MakePrintedSize(content, 0, true);
        boundSize *= fontSize;

        return new ResultGO(lbl.gameObject, boundSize);
    }

    /// <summary>
    /// Loads the button prefab, parents it to _Collector and wires its click handler to this
    /// manager, the current item and the XML id. The bound comes from the localScale of its first
    /// child UISprite. _ItemInfo must be set before this runs.
    /// </summary>
    private ResultGO AddButton(string desc,int id)
    {
        GameObject btnTemp = Global.Instance.BundleManagerN.LoadBundleResource("PrefabN/UI/Tips/InfoTipsBtn_bw", string.Empty, true, typeof(GameObject), true) as GameObject;
        GameObject go = (GameObject)GameObject.Instantiate(btnTemp);
        go.transform.parent = _Collector.transform;
        go.transform.localScale = Vector3.one;
        go.transform.localPosition = Vector3.zero;
        go.GetComponentInChildren<UILabel>().text = desc;
        go.GetComponentInChildren<ToolTipsRespBtnClick_bw>().InitData_bw(gameObject, _ItemInfo, id);
        go.name = string.Format("InfoTipsBtn_bw{0:d}", id);
        GameObject spr = go.GetComponentInChildren<UISprite>().gameObject;
        Vector3 size = spr.transform.localScale;

        return new ResultGO(go, size);
    }

    // 设置符文背景位置
    private void RuneBGRepos_bw()
    {
        // Half of _MoveGO's scale plus its x, plus half the rune background's scale, puts the rune
        // background against _MoveGO's right side.
        float runeX = _MoveGO.transform.localScale.x / 2 + _MoveGO.transform.localPosition.x
            + _RuneBG.transform.localScale.x / 2;

        Vector3 temp = _RuneBG.transform.localPosition;
        temp.x = runeX;
        _RuneBG.transform.localPosition = temp;
    }

    /// <summary>
    /// Places this whole panel beside its current position, choosing left or right and up or down
    /// by which half of the screen it is in, and keeps it on screen vertically.
    /// </summary>
    private void SetLocalPos_bw(float offset)
    {        
        if (!_Init)
        {
            InitData_bw();
        }

        float height = Screen.height;
        float width = Screen.width;
        // Ratio of the screen to a 960×640 reference, used to turn overflow in screen pixels back
        // into local units.
        float zoom_Height = height / 640;
        float zoom_Width = width / 960;

        Vector3 sizeBG = _BGSize;
        Vector3 localPostion = transform.localPosition;
        Vector3 selfPosition = transform.localPosition;

        // Pulls the panel 30 units toward negative z.
        localPostion.z -= 30;

        float posX = 0;
        float posY = 0;
        float posZ = 0;

        // These first values are replaced by the branches below.
        posX = localPostion.x + (sizeBG.x + _BGRuneSize.x) / 2;
        posY = localPostion.y + ((sizeBG.y > _BGRuneSize.y ? sizeBG.y : _BGRuneSize.y) / 2);
        posZ = localPostion.z;

        // 计算一个X的偏移
        Vector3 screenPos = _UICamera.WorldToScreenPoint(transform.position);
        if (screenPos.x > width / 2)
        {
            posX = localPostion.x - (sizeBG.x + _BGRuneSize.x) / 2;
        }
        else
        {
            posX = localPostion.x + (sizeBG.x + _BGRuneSize.x) / 2;
        }

        // 计算一个Y的偏移
        float boundY = sizeBG.y > _BGRuneSize.y ? sizeBG.y : _BGRuneSize.y;
        if(screenPos.y > height/2)
        {
            posY = localPostion.y - boundY / 2;

            // Example: with screen height 640 (zoom 1), screenPos.y 400 and boundY 500, 400 - 500
            // = -100 lies off the bottom, so posY rises 100 above y - 250.
            if (screenPos.y - boundY * zoom_Height < 0)
            {
                posY = localPostion.y - boundY / 2 + -((screenPos.y - boundY * zoom_Height) / zoom_Height);
            }
        }
        else
        {

            posY = localPostion.y + boundY / 2;

            if (screenPos.y + boundY * zoom_Height > height)
            {
                posY = localPostion.y + boundY / 2 - ((screenPos.y + boundY * zoom_Height - height) / zoom_Height);
            }
        }

        transform.localPosition = new Vector3(posX, posY, posZ);


        // Login award tooltips leave _RuneList null, so null counts as empty here.
        if (this._RuneList == null || (this._RuneList != null && this._RuneList.Count == 0))
        {
            _RuneCollector.SetActiveRecursively(false);
        }
    }

    public void InitData_bw()
    {
        // Finds the root by name; if it is absent nothing is set, and the next call tries again.
        GameObject root = GameObject.Find("UI Root (2D)");
        if (root != null)
        {
            UIMainMgr_bw mgr = root.GetComponentInChildren<UIMainMgr_bw>();
            _UICamera = mgr._MainCamera;
            _UIRoot = mgr._UIRoot.transform;
            _Init = true;
        }
    }

    private void SetMoveGOPos_bw(Vector3 postion)
    {
        _MoveGO.transform.localPosition = postion;
    }

    void OnDisable()
    {
        // Destroys the widgets when hidden, so a reopened tooltip starts empty.
        ClearAll_bw();
    }

    private void ClearAll_bw()
    {
        if (this._Collector != null && this._Collector.transform != null)
        {
            NGUITools.RemoveChild(this._Collector.transform);
        }

        if (this._RuneCollector != null && this._RuneCollector.transform != null)
        {
            NGUITools.RemoveChild(this._RuneCollector.transform);
        }

        // Lists are set to null, not just cleared, so code that reads them afterwards must handle
        // null.
        if (this._ResultList != null)
        {
            this._ResultList.Clear();
            this._ResultList = null;
        }

        if (this._BtnList != null)
        {
            this._BtnList.Clear();
            this._BtnList = null;
        }

        if (this._RuneList != null)
        {
            this._RuneList.Clear();
            this._RuneList = null;
        }
    }

    public void OnInitItemToolTips_bw(ClientItemSeed item,Vector3 postion,float offset)
    {
        // Order matters. The item must be stored before buttons are built. _MoveGO must be placed
        // before layout because the _BGRuneSize setter shifts it from there. The panel is placed
        // last, using the final background sizes.
        ClearAll_bw();

        this._ItemInfo = item;

        SetMoveGOPos_bw(postion);

        InvestigateItem_bw();        

        SetLocalPos_bw(offset);
    }

    private ResultGO CreateComposeLbl_bw(Color color, float fontSize, string content, int pivot,int stone)
    {
        // Uses the compose label prefab. A positive stone id shows that item's icon in the
        // prefab's texture, adding a texture if there is none. Otherwise the prefab's own texture
        // is hidden. 30 extra width is reserved for the icon, and bCompose is set to 1.
        GameObject lblTemp = Global.Instance.BundleManagerN.LoadBundleResource("PrefabN/UI/Common/CompseLabel", string.Empty, true, typeof(GameObject), true) as GameObject;
        GameObject lblObject = (GameObject)GameObject.Instantiate(lblTemp);

        lblObject.transform.parent = _Collector.transform;
        lblObject.transform.localScale = new Vector3(1,1,1);
        lblObject.transform.localPosition = new Vector3(0, 0, 0);

        if (stone > 0)
        {
        	ClientItem item = new ClientItem();
	        item.Init(stone, 0, 0, string.Empty, true);

			if(item != null)
			{
				UITexture imgTexture = lblObject.GetComponentInChildren<UITexture>();
				if( imgTexture == null )
				{
					imgTexture = NGUITools.AddWidget<UITexture>(lblObject);
					imgTexture.depth = 10;
				}		
								
				imgTexture.material = Singleton<MaterialRenderMgr_bw>.Instance.ObtainTextureMaterial_bw(item.GetItemIconStr_bw(), imgTexture, false); 

			}
        }
        else
        {
        	UITexture imgTexture = lblObject.GetComponentInChildren<UITexture>();
        	imgTexture.gameObject.SetActiveRecursively(false);
        }
        	
        UILabel lbl = lblObject.GetComponentInChildren<UILabel>();
        lbl.font = fontSize >= 24 ? _FontYH24.GetComponent<UIFont>() : _FontYH20.GetComponent<UIFont>();
        lbl.color = color;
        lbl.text = content;
        Vector3 scale = lbl.transform.localScale;
        scale.Set(fontSize, fontSize, 1f);
        lbl.transform.localScale = scale;
        lbl.pivot = (UIWidget.Pivot)pivot;
        var boundSize = lbl.font.MakePrintedSize(content, 0, true);
        boundSize *= fontSize;

        return new ResultGO(lblObject, new Vector2(boundSize.x + 30,boundSize.y), 0,1);
    }

    public void OnInitLoginAwardTips_bw(string xmlContent,Vector3 postion,float offset)
    {        
        // Same sequence as the item tooltip, but with no item and no rune column.
        ClearAll_bw();


        SetMoveGOPos_bw(postion);

        InvestigateLoginAward_bw(xmlContent);

        SetLocalPos_bw(offset);
    }

    private void InvestigateItem_bw()
    {
        _ResultList = new ArrayList();
        _BtnList    = new ArrayList();
        _RuneList   = new ArrayList();
     

        // Every Lable node must carry font, content, r, g, b, a, Separator, Compose, stoneId and
        // rune attributes; if one is missing, Attributes[...] is null and .Value throws. Nodes
        // with other names are ignored.
        System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
        xmlDoc.LoadXml(_ItemInfo.BuildItemToolTips_bw());
        XmlElement el = xmlDoc.DocumentElement;

        foreach(XmlNode xmlNode in el)
        {
            if(xmlNode.Name == "Lable")
            {
                float fontSize      = Convert.ToSingle(xmlNode.Attributes["font"].Value);
                string content      =  xmlNode.Attributes["content"].Value;
                // {lf} in the XML marks a line break.
                content = content.Replace("{lf}", "\n");             
                int pivot           = 3;
                float r             = Convert.ToSingle(xmlNode.Attributes["r"].Value);
                float g             = Convert.ToSingle(xmlNode.Attributes["g"].Value);
                float b             = Convert.ToSingle(xmlNode.Attributes["b"].Value);
                float a             = Convert.ToSingle(xmlNode.Attributes["a"].Value);
                int bSeparator      = Convert.ToInt32(xmlNode.Attributes["Separator"].Value);

                int bCompose = Convert.ToInt32(xmlNode.Attributes["Compose"].Value);
                int stoneId = Convert.ToInt32(xmlNode.Attributes["stoneId"].Value);

                int rune = Convert.ToInt32(xmlNode.Attributes["rune"].Value);
                // rune 1 sends the label to the rune column, where no separators are added.
                if (rune == 1 && !string.IsNullOrEmpty(content))
                {
                    _RuneList.Add(AddRuneLable(new Color(r, g, b,a), fontSize, content, pivot));
                }
                else
                {
                	if( bCompose == 0 && !string.IsNullOrEmpty(content))
                	{
                		_ResultList.Add(AddLable(new Color(r, g, b,a), fontSize, content, pivot));
                		                	
                	}else if( !string.IsNullOrEmpty(content) )
                	{
                		_ResultList.Add(CreateComposeLbl_bw(new Color(r,g,b,a), fontSize, content, pivot, stoneId));                      
                	}
                    // A separator is added even when the content was empty and no label was made.
                    if (bSeparator == 1)
                    {
                        _ResultList.Add(CreateSeparator_bw());
                    }
                }
            }
            else if(xmlNode.Name == "Btns")
            {
                // Only Btn children are read, and each needs str and id attributes.
                foreach(XmlNode node in xmlNode)
                {
                    if(node.Name == "Btn")
                    {
                        string desc = node.Attributes["str"].Value;
                        int id= Convert.ToInt32( node.Attributes["id"].Value);
                        _BtnList.Add(AddButton(desc, id));
                    }
                }
            }
        }

        // The main column goes first because it assigns _BGSize, which resets the collider size
        // that the _BGRuneSize setter then widens.
        OnInitTipsUI_bw();
        OnInitRuneTipsUI_bw();
    }

    // 设置符文区域
    private void OnInitRuneTipsUI_bw()
    {
        // Assigning a zero size still runs the setter, so _MoveGO, _RuneMoveGO and the collider
        // are updated even when there are no runes.
        if (_RuneList.Count == 0)
        {
            _RuneCollector.SetActiveRecursively(false);
            _BGRuneSize = new Vector3(0, 0, 0);
            return;
        }
        _RuneCollector.SetActiveRecursively(true);
        float width = 0f;
        float height = 0f;

        foreach (ResultGO go in _RuneList)
        {
            if (go.boundSize.x > width)
            {
                width = go.boundSize.x ;
            }
            height += go.boundSize.y;
        }
        // Example: rows 20 and 30 high give 50 + 7 = 57. y starts at 28.5, the first row centres
        // at 28.5 - 10 + 2 = 20.5, y drops to 1.5, and the second row centres at -11.5.
        height += _MgrSpace * (_RuneList.Count - 1);

		// No buttons go in the rune column, so these stay 0; a non-empty _BtnList still adds one
		// _MgrSpace of height.
		float btnWidth = 0;
		float btnHeight = 0;
        width = Math.Max(width, btnWidth);
        height += _BtnList.Count > 0 ? btnHeight + _MgrSpace : 0;

        Vector3 bgScale = _BGRuneSize;
        // Adds 30 units of padding around the content.
        bgScale.Set(width + 30, height + 30, 1f);
        
        _BGRuneSize = bgScale;

        float y = height / 2;

        foreach (ResultGO go in _RuneList)
        {
              GameObject obj = go.go;
              Vector2 size = go.boundSize;
              Vector3 pos = obj.transform.localPosition;
              Vector3 scale = obj.transform.localScale;

              // Separators are centred and stretched to the content width; other rows start at the
              // left edge, -width / 2.
              if (go.bSepator == 1)
              {
                  pos.Set(0, y - size.y / 2 + 2, 0);
                  scale.Set(width, scale.y, scale.z);
              }
              else
              {
                  pos.Set(-width / 2, y - size.y / 2 + 2, 0);
              }


              obj.transform.localScale = scale;
              obj.transform.localPosition = pos;

              y = y - size.y - _MgrSpace;
        }
    }
    

    private void OnInitTipsUI_bw()
    {
        float width = 0f;
        float height = 0f;

        foreach(ResultGO go in _ResultList)
        {
            if( go.boundSize.x > width)
            {
                width = go.boundSize.x;
            }
            height += go.boundSize.y;
        }
        height += _MgrSpace * (_ResultList.Count - 1);


		float btnWidth = 0;
		float btnHeight = 0;
        foreach(ResultGO go in _BtnList)
        {
            btnWidth += go.boundSize.x;
            if(go.boundSize.y > btnHeight)
            {
                btnHeight = go.boundSize.y;
            }
        }		
        // Button widths are summed, with 8 units between each pair.
        btnWidth += _BtnSpace * (_BtnList.Count - 1);
         
        width = Math.Max(width, btnWidth);
        height += _BtnList.Count > 0 ? btnHeight + _MgrSpace : 0;
     
        Vector3 bgScale = _BGSize;        
        bgScale.Set(width + 30, height + 30, 1f);

        _BGSize = bgScale;

        float y = height / 2;

        foreach (ResultGO go in _ResultList)
        {
            GameObject obj = go.go;
            Vector2 size = go.boundSize;
            Vector3 pos = obj.transform.localPosition;
            Vector3 scale = obj.transform.localScale;

            if(go.bSepator == 1)
            {
                pos.Set(0, y - size.y / 2 + 2, 0);
                scale.Set(width, scale.y, scale.z);            
            }
            else
            {
                pos.Set(-width / 2, y - size.y / 2 + 2, 0);
            }


            obj.transform.localScale = scale;
            obj.transform.localPosition = pos;

            y = y - size.y - _MgrSpace;
        }

        // Buttons sit in one row under the last label row. Each is centred at btnX plus half its
        // width, and btnX then moves right by that width plus 8.
        float btnY = y - btnHeight / 2;
        float btnX = -width / 2;
        foreach (ResultGO go in _BtnList)
        {
            GameObject obj = go.go;
            Vector2 size = go.boundSize;

            Vector3 pos = obj.transform.localPosition;
            pos.Set(btnX + size.x / 2, btnY, 0);
            obj.transform.localPosition = pos;

            btnX = btnX + size.x + _BtnSpace;

        }		
    }

    private ResultGO CreateSeparator_bw()
    {
        GameObject dirLine = Global.Instance.BundleManagerN.LoadBundleResource("PrefabN/UI/Common/Spr_Separator", string.Empty, true, typeof(GameObject), true) as GameObject;
        GameObject go = (GameObject)GameObject.Instantiate(dirLine);
        go.transform.parent = _Collector.transform;
        // The prefab is scaled 150×2, but layout uses a 100×3 bound and later stretches its x
        // scale to the content width.
        go.transform.localScale = new Vector3(150, 2, 1);
        return new ResultGO(go, new Vector2(100, 3), 1);
    }

    private void InvestigateLoginAward_bw(string xmlContent)
    {
        // Only Lable nodes are read, so Btns are ignored and _RuneList is never created.
        _ResultList         = new ArrayList();
        _BtnList            = new ArrayList();

        XmlDocument xmlDoc  = new XmlDocument();
        xmlDoc.LoadXml(xmlContent);
        XmlElement el = xmlDoc.DocumentElement;

        foreach(XmlNode xmlNode in el)
        {
            if(xmlNode.Name == "Lable")
            {
                float fontSize  = Convert.ToSingle( xmlNode.Attributes["font"].Value);
                string content  = xmlNode.Attributes["content"].Value;
                content = content.Replace("{lf}", "\n");
                int pivot       = 3;
                float r         = Convert.ToSingle(xmlNode.Attributes["r"].Value);
                float g         = Convert.ToSingle(xmlNode.Attributes["g"].Value);
                float b         = Convert.ToSingle(xmlNode.Attributes["b"].Value);
                float a         = Convert.ToSingle(xmlNode.Attributes["a"].Value);
                int bSeparator  = Convert.ToInt32(xmlNode.Attributes["Separator"].Value);
                
                
                int bCompose = Convert.ToInt32(xmlNode.Attributes["Compose"].Value);
                int stoneId = Convert.ToInt32(xmlNode.Attributes["stoneId"].Value);
                
                
                if( bCompose == 0 && !string.IsNullOrEmpty(content))
                {
                	_ResultList.Add(AddLable(new Color(r, g, b,a), fontSize, content, pivot));
                	                	
                }else if( !string.IsNullOrEmpty(content) )
                {
                	_ResultList.Add(CreateComposeLbl_bw(new Color(r,g,b,a),fontSize,content,pivot,stoneId));
                }


                if (bSeparator == 1)
                {
                    _ResultList.Add(CreateSeparator_bw());
                }

               
            }
        }
        OnInitTipsUI_bw();
        // Runs the rune setter with zero, so _MoveGO, _RuneMoveGO and the collider are set for a
        // single column.
        _BGRuneSize = new Vector3(0, 0, 0);

    }

    
    // 设置符文背景大小
    private Vector3 _BGRuneSize
    {
         get
         {
             return _RuneBG.transform.localScale;
         }
         set
         {
            // This setter builds on the current values: each call adds value.x to the collider
            // width and shifts _MoveGO left by half the rune width. It therefore expects _BGSize
            // to have reset the collider and SetMoveGOPos_bw to have reset the position first.
            _RuneBG.transform.localScale = value;

            Vector3 sizeTmep = _MoveGO.GetComponent<BoxCollider>().size;
            sizeTmep.x +=  value.x;
            _MoveGO.GetComponent<BoxCollider>().size = sizeTmep;

            Vector3 position = _MoveGO.transform.localPosition;
            position.x -= _RuneBG.transform.localScale.x / 2;
            _MoveGO.transform.localPosition =position;

            Vector3 posTemp = _MoveGO.transform.localPosition;
            // Puts _RuneMoveGO just right of the main background.
            posTemp.x += _BG.transform.localScale.x / 2  + _RuneBG.transform.localScale.x / 2;
            _RuneMoveGO.transform.localPosition = posTemp;


            Vector3 center = _MoveGO.GetComponent<BoxCollider>().center;
            // Offsets the collider centre by the negative of _MoveGO's local x.
            center.x = -_MoveGO.transform.localPosition.x;
            _MoveGO.GetComponent<BoxCollider>().center = center;



         }
    }

    private Vector3 _BGSize
    {
        get
        {
             return _BG.transform.localScale;   
        }
        set
        {
            // The collider takes the background scale with zero depth, replacing any width the
            // rune setter added earlier.
            _BG.transform.localScale = value;
            value.z = 0;
            _MoveGO.GetComponent<BoxCollider>().size = value;
        }
    }
    
    void Start()
    {
        // Initialises here if no tooltip call has done so already.
        if (!_Init)
        {
            InitData_bw();
        }
    }    
}
