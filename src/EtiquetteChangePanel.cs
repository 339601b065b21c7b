/*
 * Confirmation popup. OpenPanel stores an optional callback and shows the object. OkBtn runs that
 * callback, sends a NetSendClearPlayerQualifyingTaoPao request, then hides the panel. Cancel only
 * hides it.
 */
using UnityEngine;

public class EtiquetteChangePanel : BaseWin
{
    private Callback _callback = null;//# 标识.点击确定的时候 是一个function，callback.                    

    public void ClosePanel()
    {
        gameObject.SetActive(false);
    }

    public void CancelBtn()
    {
        ClosePanel();
    }

    public void OpenPanel(Callback callback)
    {
        _callback = callback;
        gameObject.SetActive(true);

    }
    public void OkBtn()
    {
        if (_callback != null)
        {
            _callback();
        }
        new NetSendClearPlayerQualifyingTaoPao();
        ClosePanel();
    }

}
