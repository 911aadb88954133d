/*
 * Shows a UI prefab loaded from Resources under PrefabN/UI as a child of this object: enabling
 * creates it or reactivates a kept one, disabling destroys it when _DestroySelf is set, and Open
 * enables the object and hands a component from the prefab's root to a callback.
 */
using UnityEngine;

public class UIPrefabLoader_bw : MonoBehaviour {

    public delegate void OnLoad<T>(T t);

    public bool _DestroySelf = true;

    public string _PrefabName;

    GameObject _PrefabWidget;

    void InitPrefabWidget_bw()
    {
        if (_PrefabWidget == null)
        {
            GameObject _prefab = Resources.Load("PrefabN/UI/" + _PrefabName, typeof(GameObject)) as GameObject;

            _PrefabWidget = NGUITools.AddChild(gameObject,_prefab);

            _PrefabWidget.transform.localPosition = new Vector3(0,0,-10);
        }
        else
        {
            _PrefabWidget.SetActive(true);
        }
    }

    public void Open<Tt>(OnLoad<Tt> _loadFinish) where Tt : Component
    {
        gameObject.SetActiveRecursively(true);

        InitPrefabWidget_bw();

        if (_loadFinish != null)
        {
            // Looked up only on the instance's root object, so it is null if absent there.
            Tt t = _PrefabWidget.GetComponent<Tt>();

            _loadFinish(t);
        }
    }

   void OnDisable()
    {
       if (_PrefabWidget != null && _DestroySelf)
       {
           Destroy(_PrefabWidget);
       }
    }

    void OnEnable()
    {
        InitPrefabWidget_bw();
    }
}
