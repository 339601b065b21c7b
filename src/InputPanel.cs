/*
 * Shows a text prompt: OpenPanel clears the field, sets the hint and stores the callback; OK
 * passes the typed text to it and closes, while Cancel only closes.
 */
using UnityEngine;

public class InputPanel : MonoBehaviour
{
    private Callback<string> _callback;
    public UILabel _tipsLbl;
    public UIInput _input;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void OpenPanel<T>(string tips, Callback<string> callback)
    {
        _callback = callback;
        // Cleared so a previous entry does not carry over.
        _input.text = string.Empty;
        _input.defaultText = tips;
        this.gameObject.SetActive(true);
    }

    public void ClosePanel()
    {
        this.gameObject.SetActive(false);
    }

    public void OkBtn()
    {
        if (_callback != null)
        {
            _callback(_input.value);
        }
        ClosePanel();
    }

    public void CancelBtn()
    {
        ClosePanel();
    }

    public delegate void Callback<T>(T arg1);

}
