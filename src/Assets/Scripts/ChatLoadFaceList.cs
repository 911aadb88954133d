/*
 * Builds the grid of face buttons once. On the first enable it clears the parent page,
 * instantiates the icon atlas and lets the shared ChatConfig_bw fill its face key list from it,
 * then creates one button per key. m_bInit stops later enables from rebuilding.
 */
using UnityEngine;

public class ChatLoadFaceList : MonoBehaviour
{
	public GameObject[] m_faceList;
	public GameObject m_faceIconResource;			//表情图片资源
	public GameObject m_faceButtonProfeb;			//表情按钮模板
	public GameObject m_parentPage;					//父面板
	public GameObject m_target;						//按钮点击的消息目标面板
	private bool	  m_bInit = false;
	private float     m_iconWidth = 46.0f;
	private float	  m_iconHeight =47.0f;
	private float	  m_space     = 5.0f;
	private int 	  m_maxCol     = 15;
	// Use this for initialization
	void Start()
	{
	}


	void Awake()
	{
	}

 
	void OnEnable()
	{
		if (m_bInit)
		{
			return;
		}
		m_faceList = new GameObject[0];
		//删除页面
		if (m_parentPage)
		{
			NGUITools.RemoveChild(m_parentPage.transform);
		}
		GameObject resourceOb = GameObject.Instantiate(m_faceIconResource) as GameObject;
		Singleton<ChatConfig_bw>.Instance.InitFaceKeyDictList(resourceOb.GetComponent<UIAtlas>());
		
		int faceNum = ChatConfig_bw.mKeyList.Count;
		GameObject[] list = new GameObject[faceNum];
		for (int i = 0; i < faceNum; i++)
		{
			string key = ChatConfig_bw.mKeyList[i];
			//插入图片
			int rowIndex = (int)(i / m_maxCol);
			int colIndex = i % m_maxCol;
			GameObject fObj = GameObject.Instantiate(m_faceButtonProfeb) as GameObject;
			fObj.transform.parent = m_parentPage.transform;
			Vector3 fPos = fObj.transform.localPosition;
			fPos.x = colIndex * (m_iconWidth + 6.0f) - 365;
			fPos.y = 43.0f - rowIndex * (m_iconHeight + 5.0f);
			fPos.z = -1.0f;
			fObj.transform.localPosition = fPos;
			
			Vector3 fScal = fObj.transform.localScale;
			fScal.x = 1.0f;
			fScal.y = 1.0f;
			fObj.transform.localScale = fScal;
			
			// Each button gets the message target and its key; the sprite name comes from
			// FaceKeyDict for that key.
			fObj.GetComponent<ChatFaceButtonMessage>().m_target = m_target;
			fObj.GetComponent<ChatFaceButtonMessage>().m_key    = key;
			UISprite spriteOb = fObj.GetComponentInChildren<UISprite>();
			spriteOb.spriteName = ChatConfig_bw.FaceKeyDict[key];
			list[i]                      = fObj;
		}
		m_faceList = list;
		m_bInit = true;
	}
	
	// Update is called once per frame
	void Update()
	{
		
	}
}
