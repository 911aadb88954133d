/*
 * Holds a page type number and caches this object's UIRadioLableButton each time it is enabled.
 */
using UnityEngine;

public class ChatPageButton : MonoBehaviour
{
    public int pageType;
    public UIRadioLableButton Button;
    void OnEnable()
    {
        Button = gameObject.GetComponent<UIRadioLableButton>();
    }
}
