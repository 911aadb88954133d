/*
 * Shows an effect either next to a tracked actor or at a fixed spot on the quest UI.
 * SetQuestEffectPosition attaches the effect under the panel found in Awake and records the actor.
 * After that, Update moves the effect each frame to a point above that actor, offset by profession
 * and facing, carried from the 2D camera's screen space into the main camera's world.
 * DisplayDailyQuestEffect instead reparents the effect under "Quest" at a fixed local spot and
 * sets Working false, so Update stops moving it. Update does nothing until Awake has found both
 * cameras.
 */
using UnityEngine;
/************************************************************************/
/*																		*/
/* /note 主角身边特效显示													*/
/************************************************************************/
public class QuestEffectDisplay_bw : MonoBehaviour
{
    public QuestEffectDisplay_bw()
    {
    }
    /// <summary>
    /// Update moves the effect only while this is true. DisplayDailyQuestEffect clears it;
    /// SetQuestEffectPosition and the Visible setter set it.
    /// </summary>
    public bool Working = true;

    public Transform _parentTransform;
    public Camera _camera;
    public Camera _camera2d;
    public GameObject _QuestCamera2D;
    ActorObjectPojo_bw _actorPo;
    /// <summary>
    /// Set from the actor's B_Att in SetQuestEffectPosition. Update takes the height and sideways
    /// offset from values 0 to 3.
    /// </summary>
    int _profession;
    //每日任务特效，锁定屏幕位置（目标）
    public void DisplayDailyQuestEffect()
    {
        // Needs an object named Quest in the scene, since the Find result is used directly.
        _parentTransform = GameObject.Find("Quest").GetComponent<Transform>();
        Vector3 currentPosition = transform.localPosition;
        currentPosition.x = 0;
        currentPosition.y = 0;
        currentPosition.z = -10;
        Vector3 currentScale = transform.localScale;
        currentScale.x = 320;
        currentScale.y = 320;
        Quaternion currentRotation = transform.localRotation;

        // Assigning transform.parent keeps the world transform and rewrites the local values. So
        // the wanted local position, the scale (x and y 320, z kept) and the old rotation are
        // applied after reparenting.
        transform.parent = _parentTransform;
        transform.localScale = currentScale;
        transform.localPosition = currentPosition;
        transform.localRotation = currentRotation;
        Working = false;
        gameObject.layer = 8;
    }
    //跟随对象
    public void SetQuestEffectPosition(ActorObjectPojo_bw po)
    {
        // Does nothing unless an actor is given and Awake found the parent panel. Local scale and
        // rotation are saved so reparenting leaves them as they were; the position is left to
        // Update.
        if (po != null && _parentTransform != null)
        {
            Vector3 currentScale = transform.localScale;
            Quaternion currentRotation = transform.localRotation;
            //改变父类
            transform.parent = _parentTransform;
            transform.localScale = currentScale;
            transform.localRotation = currentRotation;
            _profession = po._moveMgr.PlayerPojo.B_Att;
            _actorPo = po;

            Working = true;
            // The Visible setter also sets Working and activates this object with its children.
            Visible = true;
            //ngui
            gameObject.layer = 8;
        }
    }
    //始终显示
    void OnEnable()
    {
        // Enabling this object also activates the object named QuestEffect and its children, when
        // one exists.
        GameObject go = GameObject.Find("QuestEffect");
        if (go != null)
        {
            go.SetActiveRecursively(true);
        }
    }
    void OnDisable()
    {
        // The lookup is retried here in case Start has not run or found the camera.
        if (_QuestCamera2D == null)
        {
            _QuestCamera2D = GameObject.Find("QuestCamera2D");
        }
        if (_QuestCamera2D != null)
        {
            _QuestCamera2D.SetActive(false);
        }
    }
    //查找必要组件
    void Awake()
    {
        //ngui面板
        if (_parentTransform == null)
        {
            // Each lookup returns early when its object is missing, so a missing panel also leaves
            // both cameras unset and Update idle.
            GameObject go = GameObject.Find("PanelQuestEffect"); //两次测试用同一个场景 每次进入战斗后按钮失效 从ngui面板中查找解决之
            if (go == null)
            {
                return;
            }
            _parentTransform = go.GetComponent<Transform>();
        }
        //主摄像机
        if (_camera == null)
        {
            GameObject go = GameObject.Find("Camera");
            if (go == null)
            {
                return;
            }
            _camera = go.GetComponent<Camera>();
        }
        //主角处摄像机
        if (_camera2d == null)
        {
            GameObject go = GameObject.Find("Camera2D");
            if (go == null)
            {
                return;
            }
            _camera2d = go.GetComponent<Camera>();
        }
    }
    /// <summary>
    /// 是否显示
    /// </summary>
    public bool Visible
    {
        get { return gameObject.active; }
        // Hiding also clears Working, so the effect stops following until it is shown again.
        set { Working = value; gameObject.SetActiveRecursively(value); }
    }
    void Start()
    {
        if (_QuestCamera2D == null)
        {
            _QuestCamera2D = GameObject.Find("QuestCamera2D");
        }
    }
    void Update()
    {
        if (_camera2d == null || _camera == null)
        {
            return;
        }
        if (Working && _actorPo != null && _actorPo._actionMgr != null)
        {
            Vector3 popPosition = _actorPo._gameObject.transform.position;
            //面向, 1向右，-1向左
            int facing = 1;
            // Only the sign of the direction's x matters, e.g. x = -0.3 gives facing -1.
            if (_actorPo._actionMgr.CurrentDirection().x < 0)
            {
                facing = -1;
            }
            //计算指示点位置
            if (_profession == 0)
            {
                popPosition.y += 166;
                popPosition.x += facing * 15;
            }
            else if (_profession == 1)
            {
                popPosition.y += 166;
                popPosition.x += facing * 15;
            }
            else if (_profession == 2)
            {
                popPosition.y += 182;
                popPosition.x += facing * 10;
            }
            else if (_profession == 3)
            {
                popPosition.y += 160;
            }
            // Every profession gets 30 more. E.g. profession 2 facing left moves up 182+30=212 and
            // 10 left, profession 3 moves up 190 with no sideways shift, and any other value moves
            // up only 30.
            popPosition.y += 30;
            //转换坐标
            popPosition = _camera2d.WorldToScreenPoint(popPosition);
            popPosition = _camera.ScreenToWorldPoint(popPosition);
            //跳出3D坐标从z坐标中体现
            popPosition.z = 1;
            //投射坐标，不然相机2d扰乱ngui相机
            transform.position = popPosition;
            // World z is fixed at 1 first, then local z is zeroed so the effect sits on its parent
            // panel's plane.
            Vector3 newLocalPosition = transform.localPosition;
            newLocalPosition.z = 0;
            transform.localPosition = newLocalPosition;
        }
    }
}
