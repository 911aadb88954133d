/*
 * Keeps a list of mails in which a batch merge adds only mails whose id is not yet listed, while a
 * single new mail is put in front without that check.
 */
using System.Collections.Generic;
using socket_struct;

public class InforManager_bw {
    public List<StructMail> InforListzs = new List<StructMail>();
    public InforManager_bw() 
    {
    }
    public void InfoerEMail(List<StructMail> infoerList)
    {
        foreach (StructMail email in infoerList)
        {
            Email_info(email.mailId, email);
        }
    }
    private void Email_info(int mailId,StructMail emailfoss)
    {
        int intefrs = 0;
        foreach (StructMail emaisios in InforListzs)
        {
            if (emaisios.mailId == mailId)
            {
                intefrs++;
            }
        }
        if (intefrs == 0)
        {
            InforListzs.Add(emailfoss);
        }        
    }

    public void InfoerNewEMail(StructMail newEmail)
    {
        // At ten or more entries the one at index 9 is dropped before inserting, so a list of
        // exactly ten stays at ten.
        if (InforListzs.Count >= 10)
        {
            InforListzs.RemoveAt(9);
            InforListzs.Insert(0, newEmail);
        }
        else
        {
            InforListzs.Insert(0, newEmail);   
        }
    }
}
