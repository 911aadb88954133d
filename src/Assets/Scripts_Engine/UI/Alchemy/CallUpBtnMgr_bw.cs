/*
 * Holds references to an angel button and a call-up button; Update does nothing.
 */
using socket_struct;

using UnityEngine;

public class CallUpBtnMgr_bw : MonoBehaviour
{
	public AngelMainAngelBtn_bw _Btn;
	public GameObject _BtnCallUp = null;

	void Update()
	{
	}
}
