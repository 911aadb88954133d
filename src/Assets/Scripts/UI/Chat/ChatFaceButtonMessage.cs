/*
 * Clicking sends m_functionName with m_key to m_target, and nothing fails if no receiver handles
 * it.
 */
using UnityEngine;

public class ChatFaceButtonMessage : MonoBehaviour {
    public string m_key;
    public GameObject m_target;
    public string m_functionName;

	// Use this for initialization
    void Start()
    {

    }

    void Update()
    {
    }

    void OnClick()
    {
        m_target.SendMessage(m_functionName, m_key, SendMessageOptions.DontRequireReceiver);
    }
}
