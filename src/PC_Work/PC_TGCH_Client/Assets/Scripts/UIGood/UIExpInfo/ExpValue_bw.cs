/*
 * Repositions ten tick marks along the experience bar every frame, spacing them evenly over the
 * filled part.
 */
using UnityEngine;

public class ExpValue_bw : MonoBehaviour 
{
    public GameObject _ExpObj;
    public GameObject _Background;
    public GameObject _Line1;
    public GameObject _Line2;
    public GameObject _Line3;
    public GameObject _Line4;
    public GameObject _Line5;
    public GameObject _Line6;
    public GameObject _Line7;
    public GameObject _Line8;
    public GameObject _Line9;
    public GameObject _Line10;


    // Update is called once per frame
    void Update()
    {
        UpdateSpliderLength_bw();
    }

    /// <summary>
    /// 更新经验条长度
    /// </summary>
    private void UpdateSpliderLength_bw()
    {
        float changelenth = _ExpObj.transform.localScale.x;
        float backlength  = _Background.transform.localScale.x;
        // The filled length is the bar's x scale times the background's. For example, 0.5 × 400 =
        // 200 gives a spacing of 20, so the ticks sit at x = 20, 40 … 200, all at y = 6, with the
        // tenth tick at the end of the fill.
        float truelenth = changelenth * backlength;
        float slipperlenth = truelenth / 10;
        _Line1.transform.localPosition = new Vector3(0+(slipperlenth*1), 6 ,0);
        _Line2.transform.localPosition = new Vector3(0 + (slipperlenth * 2), 6, 0);
        _Line3.transform.localPosition = new Vector3(0 + (slipperlenth * 3), 6, 0);
        _Line4.transform.localPosition = new Vector3(0 + (slipperlenth * 4), 6, 0);
        _Line5.transform.localPosition = new Vector3(0 + (slipperlenth * 5), 6, 0);
        _Line6.transform.localPosition = new Vector3(0 + (slipperlenth * 6), 6, 0);
        _Line7.transform.localPosition = new Vector3(0 + (slipperlenth * 7), 6, 0);
        _Line8.transform.localPosition = new Vector3(0 + (slipperlenth * 8), 6, 0);
        _Line9.transform.localPosition = new Vector3(0 + (slipperlenth * 9), 6, 0);
        _Line10.transform.localPosition = new Vector3(0 + (slipperlenth * 10), 6, 0);

    }
}
