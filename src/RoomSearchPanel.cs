/*
 * Keypad panel for typing a room number of up to eight digits, one digit per label in labelList,
 * from on-screen buttons or the keyboard. Index is the next label to fill and is shared by both
 * input paths. OpenPanel stores an int or a string callback and raises the panel depth.
 * Invoke_EnterRoom joins the labels and passes the text to the callbacks that are set, then
 * closes. Invoke_OnClose unregisters from PhoneEscapeHandle and hides the panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RoomSearchPanel : MonoBehaviour
{
    public List<UIButton> buttonList;
    public List<UILabel> labelList;
    /// <summary>
    /// Neither callback is cleared on close, so after both overloads have been used, both fire on
    /// enter.
    /// </summary>
    public Callback<int> _callback;
    public Callback<string> _callbackByString;
    public UIGrid grid;
    public UILabel infoLab;
    private int Index = 0;

    /// <summary>
    /// Hooks Click onto every grid child that has a UIButton; those children must be named "clear",
    /// "back" or a digit.
    /// </summary>
    public void Start()
    {
        Index = 0;
        Clear();
        for (int i = 0; i < grid.gameObject.transform.childCount; ++i)
        {
            Transform child = grid.gameObject.transform.GetChild(i);
            if (child.GetComponent<UIButton>() != null)
            {
                UIEventListener.Get(child.gameObject).onClick += Click;
            }
        }
    }
    public void OpenPanel<T>(string tips, Callback<int> callback)
    {
        _callback = callback;
        this.gameObject.SetActive(true);
        PhoneEscapeHandle.OpenSub(this, "Invoke_OnClose");
        UIPanel panel = this.gameObject.GetComponent<UIPanel>();
        if (panel != null)
        {
            panel.depth = 100; //提到最高
        }
    }
    public void OpenPanel<T>(string tips, Callback<string> callback)
    {
        _callbackByString = callback;
        this.gameObject.SetActive(true);
        PhoneEscapeHandle.OpenSub(this, "Invoke_OnClose");
        UIPanel panel = this.gameObject.GetComponent<UIPanel>();
        if (panel != null)
        {
            panel.depth = 100;
        }

        infoLab.text = tips;
    }

    public void OnDestroy()
    {
        for (int i = 0; i < grid.gameObject.transform.childCount; ++i)
        {
            Transform child = grid.gameObject.transform.GetChild(i);
            if (child.GetComponent<UIButton>() != null)
            {
                UIEventListener.Get(child.gameObject).onClick -= Click;
            }
        }
    }

    /// <summary>
    /// Puts each character into the matching label and treats null as empty; it expects at most
    /// labelList.Count characters and leaves Index unchanged.
    /// </summary>
    public void SetValueByNum(string num)
    {
        if (num == null)
        {
            num = string.Empty;
        }
        char[] Box = num.ToCharArray();
        for (int i = 0; i < Box.Length; i++)
        {
            labelList[i].text = Box[i].ToString();
        }

    }

    private void Clear()
    {
        for (int i = 0; i < labelList.Count; i++)
        {
            labelList[i].text = string.Empty;
        }
    }

    /// <summary>
    /// "clear" empties all labels. "back" moves Index back one, not below 0, and empties that
    /// label. Any other name is parsed as a digit and ignored once eight have been entered. For
    /// example, after 4 and 2, Index is 2, and back sets it to 1 and empties label 1.
    /// </summary>
    public void Click(GameObject obj)
    {
        int temp = 0;

        if (obj.name.Equals("clear"))
        {
            Index = 0;
            Clear();
        }
        else if (obj.name.Equals("back"))
        {
            Index--;
            if (Index <= 0)
            {
                Index = 0;
            }

            labelList[Index].text = string.Empty;
        }
        else
        {
            if (Index >= 8)
            {
                return;
            }
            temp = int.Parse(obj.name);

            HudNum(Index, temp);
            Index++;
        }

    }

    private void HudNum(int index, int num)
    {
        labelList[index].text = num.ToString();
    }

    public void Invoke_OnClose()
    {
        PhoneEscapeHandle.RemoveSub(this);
        //关闭
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// The int callback receives the parsed number, or a tip is shown when nothing was typed; the
    /// string callback receives the text even when empty.
    /// </summary>
    public void Invoke_EnterRoom()
    {
        string temp = string.Empty;
        for (int i = 0; i < labelList.Count; ++i)
        {
            temp += labelList[i].text;
        }
        if (_callback != null)
        {
            if (temp != string.Empty)
                _callback(int.Parse(temp));
            else
                InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINCREATEROOM_INPUT_ROOM_ID));
        }
        if (_callbackByString != null)
        {
            _callbackByString(temp);
        }

        this.Invoke_OnClose();
    }

    void Update()
    {
        // Input.inputString can hold several characters from one frame; TryParse then reads them
        // as one number, which goes into a single label.
        string inputString = Input.inputString;
        if (inputString != null && inputString.Length != 0)
        {
            int digit = -1;

            if (int.TryParse(inputString, out digit))
            {
                if (Index >= 8)
                {
                    return;
                }
                HudNum(Index, digit);
                Index++;
            }
        }

        // Backspace and Delete act like the back button.
        if (Input.GetKeyUp(KeyCode.Backspace) || Input.GetKeyUp(KeyCode.Delete))
        {
            Index--;
            if (Index <= 0)
            {
                Index = 0;
            }

            labelList[Index].text = string.Empty;
        }
        else if (Input.GetKeyUp(KeyCode.Return) || Input.GetKeyUp(KeyCode.KeypadEnter))
        {
            this.Invoke_EnterRoom();
        }
        else if (Input.GetKeyUp(KeyCode.Escape))
        {
            this.Invoke_OnClose();
        }
    }
}
