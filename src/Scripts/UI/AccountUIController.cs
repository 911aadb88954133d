/*
 * Sends the account and password for binding only when both password fields match; otherwise shows
 * an error.
 */
using UnityEngine;

public class AccountUIController:MonoBehaviour
{
	public UILabel account;
	public UILabel pwd;
	public UILabel pwd_again;

	void OnDoAccount()
	{
		if (pwd.text != pwd_again.text)
		{
			Game.ShowUniqueSysTxt_bw("Password Error!", 2);			
			return;
		}		
        GameSendMsg.TransmitBindPassport_bw(account.text, pwd.text);
	}
}
