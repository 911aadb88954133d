/*
 * Keeps a single loading indicator that Open shows for a given number of seconds and Close hides.
 * The same instance is reused and survives scene loads, and Update hides it once the time runs
 * out.
 */
using UnityEngine;

/// <summary>
/// 小菊花: 等待服务器回应时显示, 收到回应 Close, 超时自动关闭; mask 为真时挡住点击
/// </summary>
public class LittleLoading : MonoBehaviour
{
    public const string PrefabPath = "PrefabN/UI/Tips/LittleLoading";

    private static LittleLoading _Instance;

    public GameObject _Mask;    //挡住点击的遮罩
    private float _LeftTime;    //剩余显示时间

    public static void Open(float time, bool mask = true)
    {
        if (_Instance == null)
        {
            GameObject prefab = Resources.Load(PrefabPath) as GameObject;
            // If the prefab is missing, a bare object is created, and it has no mask.
            GameObject go = prefab != null ? (GameObject)Instantiate(prefab) : new GameObject("LittleLoading");
            DontDestroyOnLoad(go);
            _Instance = go.GetComponent<LittleLoading>();
            if (_Instance == null)
            {
                _Instance = go.AddComponent<LittleLoading>();
            }
        }
        // Calling Open again while the indicator is shown restarts the countdown with the new
        // time.
        _Instance._LeftTime = time;
        if (_Instance._Mask != null)
        {
            _Instance._Mask.SetActive(mask);
        }
        _Instance.gameObject.SetActive(true);
    }

    public static void Close()
    {
        if (_Instance != null)
        {
            _Instance.gameObject.SetActive(false);
        }
    }

    void Update()
    {
        _LeftTime -= Time.deltaTime;
        if (_LeftTime <= 0f)
        {
            Close();
        }
    }
}
