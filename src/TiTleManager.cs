/*
 * Runs a text-input dialog. OpenPanel stores the hint and a string callback, clears the input and
 * shows the dialog. While the dialog is active, every frame passes the input through
 * checkStrLengthLimit with a limit of 12. OkBtn passes the input text, or the tip label text when
 * there is no input, to the callback. It then closes the dialog unless asked not to.
 */
using UnityEngine;

public  class TiTleManager : BaseWin
{
    public delegate void Callback<T>(T arg1);

    public UILabel _tipsLbl;

    public UIInput _input;

    private Callback<string> _callback;

    public UILabel defultTip;

    public string defultName = string.Empty;

    private bool _isCloseByEnter = true;

    public void OpenPanel<T>(string tips, Callback<string> callback,bool isCloseByEnter =true)
    {
        _isCloseByEnter = isCloseByEnter;
        defultName = tips;
        _callback = callback;
        if (_input != null)
        {
            _input.value = string.Empty;
            _input.defaultText = tips;
        }
        if (defultTip != null)
        {
            defultTip.text = defultName;
        }
        gameObject.SetActive(true);
    }

    void Update()
    {
        if (_input != null)
        {
            int count = 0;
            SetNameInput(GameStaticData.checkStrLengthLimit(_input.value, 12, out count));
        }
    }

    private void SetNameInput(string vStr)
    {
        // The value is written back only when the checked text differs from the stored hint, so
        // text equal to the hint stays as typed.
        if (_input != null && vStr != defultName)
        {
            _input.value = vStr;
        }
    }

    public void ClosePanel()
    {
        gameObject.SetActive(false);
    }
    public void OkBtn()
    {
        if (_callback != null)
        {
            if (_input != null)
            {
                _callback(_input.value);
            }
            else if (defultTip != null)
            {
                _callback(defultTip.text);
            }
        }
        // With isCloseByEnter false, the dialog stays open after OK until CancelBtn or ClosePanel
        // hides it.
        if (_isCloseByEnter)
        {
            ClosePanel();
        }
    }

    public void CancelBtn()
    {
        ClosePanel();
    }
}
