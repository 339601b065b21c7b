/*
 * Flags mail data as stale. It starts invalid and is marked invalid again whenever GameProData
 * raises OnMailUpdated. DataSource returns the live mail list, and the IsInvalid setter lets a
 * consumer clear the flag.
 */
using System.Collections.Generic;

public class MailDataSource : IInfiniteDatasource
{
    bool _isInvalid;
    public MailDataSource()
    {
        _isInvalid = true;
        GameProData.Inst().OnMailUpdated += RefreshData;

    }

    void RefreshData()
    {
        _isInvalid = true;
    }

    #region IDatasource

    public bool IsInvalid
    {
        get { return _isInvalid; }
        set { _isInvalid = value; }
    }

    public List<DataMail> DataSource
    {
        get
        {


            return GameProData.Inst().Mails.Mails;
        }
    }

    #endregion

    public void Destroy()
    {
        // Unsubscribes from the singleton's event; until this runs, GameProData keeps a reference
        // to this object.
        GameProData.Inst().OnMailUpdated -= RefreshData;
    }


}
