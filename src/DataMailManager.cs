/*
 * Holds mail records and keeps them in lists for display. DataMailList adds mail by MailId: a
 * known id is overwritten in place through ResetDataFrom, and a new one is appended, after which
 * the list is re-sorted by ascending MailId. Mail can also be removed or marked read by id.
 * DataMailServiceList keeps customer-service feedback sorted by reply time and reports whether any
 * feedback is still marked new.
 */
using System;
using System.Collections.Generic;

public class DataMail
{
    public int UserId { get; set; } // AUTO

    public int MailId { get; set; } // AUTO

    public int SenderId { get; set; } // AUTO

    public int ReceiverId { get; set; } // AUTO

    public int Item0Id { get; set; } // AUTO

    public int Item0Count { get; set; } // AUTO

    public int Item1Id { get; set; } // AUTO

    public int Item1Count { get; set; } // AUTO

    public int Valid { get; set; } // AUTO

    public DateTime CreatedTime { get; set; } // AUTO

    public string SenderName { get; set; }//邮件sender名字

    public string TitleStr { get; set; }

    public string ContentStr { get; set; }

    public int IsQQ { get; set; }

    public int IsService { get; set; }

    public int IsRead { get; set; }

    /// <summary>
    /// Copies every property, so the object already held in a list keeps its identity while taking
    /// all its values from mail.
    /// </summary>
    public void ResetDataFrom(DataMail mail)
    {
        this.UserId = mail.UserId;
        this.MailId = mail.MailId;
        this.SenderId = mail.SenderId;
        this.ReceiverId = mail.ReceiverId;
        this.Item0Id = mail.Item0Id;
        this.Item0Count = mail.Item0Count;
        this.Item1Id = mail.Item1Id;
        this.Item1Count = mail.Item1Count;
        this.Valid = mail.Valid;
        this.CreatedTime = mail.CreatedTime;
        this.SenderName = mail.SenderName;
        this.TitleStr = mail.TitleStr;
        this.ContentStr = mail.ContentStr;
        this.IsQQ = mail.IsQQ;
        this.IsService = mail.IsService;
        this.IsRead = mail.IsRead;
    }

    /// <summary>
    /// 获得邮件剩余天数（30天减去已过天数）；小于等于0表示已过期；
    /// </summary>
    /// <returns></returns>
    public int GetLeftDays()
    {
        TimeSpan past = DateTime.Now - CreatedTime;

        // The cast truncates toward zero: 2.9 days elapsed counts as 2, giving 28. A CreatedTime
        // 1.5 days in the future gives -1, and so 31.
        int leftDays = 30 - (int)past.TotalDays;

        return leftDays;
    }
}


public class DataMailList
{
    private List<DataMail> mails;

    public DataMailList()
    {
        mails = new List<DataMail>();
    }

    public List<DataMail> Mails
    {
        get { return mails; }
    }

    public void AddMail(DataMail mail)
    {
        // A match is updated in place without re-sorting, which keeps the order: the sort key
        // MailId is equal on both sides by construction.
        foreach (DataMail item in mails)
        {
            if (item.MailId == mail.MailId)
            {
                item.ResetDataFrom(mail);
                return;
            }
        }
        mails.Add(mail);
        // Re-sorts the whole list on every newly added mail, ordering it by ascending MailId.
        mails.Sort(MailCompare);
    }

    public void RemoveMail(int mailId)
    {
        // Returning right after Remove matters, because modifying a List during foreach throws
        // InvalidOperationException when the loop advances. Only the first mail with that id is
        // removed.
        foreach (DataMail item in mails)
        {
            if (item.MailId == mailId)
            {
                mails.Remove(item);
                return;
            }
        }
    }

    public void SetRead(int mailId)
    {
        foreach (DataMail item in mails)
        {
            if (item.MailId == mailId)
            {
                item.IsRead = 1;
                break;
            }
        }
    }

    private int MailCompare(DataMail dm1, DataMail dm2)
    {
        if (dm1.MailId == dm2.MailId)
        {
            return 0;
        }
        else if (dm1.MailId < dm2.MailId)
        {
            return -1;
        }
        else
        {
            return 1;
        }
    }

    /// <summary>
    /// Returns true as soon as any mail has a nonzero Item0Count or Item1Count; IsRead is not
    /// consulted.
    /// </summary>
    public bool ExistNewEmail()
    {
        if (mails == null || mails.Count == 0)
        {
            return false;
        }
        foreach (DataMail m in mails)
        {
            if (m.Item0Count != 0 || m.Item1Count != 0)
            {
                return true;
            }
        }
        return false;
    }
}

//客服反馈邮件
public class DataMailServiceList
{
    private List<MailServiceInfo> mails;

    public DataMailServiceList()
    {
        mails = new List<MailServiceInfo>();
    }

    public List<MailServiceInfo> Mails
    {
        get { return mails; }
    }

    /// <summary>
    /// Unlike DataMailList.AddMail, there is no id check here, so adding the same MailId twice
    /// keeps both entries.
    /// </summary>
    public void AddMail(MailServiceInfo mail)
    {
        mails.Add(mail);
        mails.Sort(MailCompare);
    }

    public void UpdateState(int mailId)
    {
        foreach (MailServiceInfo item in mails)
        {
            if (item.MailId == mailId)
            {
                // State 0 clears the new-feedback mark that ExistNewEmail looks for (State 1).
                item.State = 0;
                break;
            }
        }
    }

    /// <summary>
    /// Orders by ascending reply time. Equal times with different ids are ordered by ascending id.
    /// </summary>
    private int MailCompare(MailServiceInfo dm1, MailServiceInfo dm2)
    {
        if (dm1.MailId == dm2.MailId)
        {
            return 0;
        }
        else if (dm1.ServiceReplyTime < dm2.ServiceReplyTime)
        {
            return -1;
        }
        else if (dm1.ServiceReplyTime > dm2.ServiceReplyTime)
        {
            return 1;
        }
        else
        {
            return dm1.MailId < dm2.MailId ? -1 : 1;
        }
    }

    public bool ExistNewEmail()
    {
        if (mails == null || mails.Count == 0)
        {
            return false;
        }
        // An entry counts as new only if it has a positive ServiceId as well as State 1.
        foreach (MailServiceInfo m in mails)
        {
            //1表示此时为新反馈
            if (m.ServiceId > 0 && m.State == 1)
            {
                return true;
            }
        }
        return false;
    }
}
