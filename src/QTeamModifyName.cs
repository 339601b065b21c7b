/*
 * Reusable text-entry dialog: OpenPanel stores a callback, clears the input and sets its hint, and
 * OkBtn hands the raw text to that callback before closing, which shows TeamQManagerPanel again.
 */
using UnityEngine;

public class QTeamModifyName : MonoBehaviour
{
    public delegate void Callback<T>(T arg1);
    public GameObject TeamQManagerPanel;

    public UILabel _tipsLbl;
    public UIInput _input;
    Callback<string> _callback;

	void Start () 
    {
	}

    public void Invoke_Close()
    {
        TeamQManagerPanel.SetActive(true);
        this.gameObject.SetActive(false);
    }

    public void OpenPanel<T>(string tips, Callback<string> callback)
    {
        _callback = callback;
        _input.text = string.Empty;
        _input.defaultText = tips;
        this.gameObject.SetActive(true);
    }

    public void OkBtn()
    {
        if (_callback != null)
        {
            // The raw, untrimmed input is passed on; MyTeamDetailPanel.SearchCallback does the
            // validation, and its tips appear after this dialog has closed.
            _callback(_input.value);
        }
        Invoke_Close();
    }

}
