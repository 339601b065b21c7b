/*
 * Mode list entry that shows a mode's name and sprite and lets outside code set its toggle. Init
 * stores the manager and then fills the UI through UpdateUI.
 */
using UnityEngine;

public class ChangeModeItem : MonoBehaviour 
{
    /// <summary>
    /// 用于绑定点击通知mgr改变地图模型等的check
    /// </summary>
    public UIToggle Toggle;

    /// <summary>
    /// 模式列表的item 只用来显示模式名称文本 图片 不需具体模式数据
    /// </summary>
    public UILabel ModeNameLbl;
    public UISprite ModeSprite;

    private CreateAndFastJoinManager _manager;
    private Modes _data;
    public Modes Data
    {
        get { return _data; }
    }

    public void Init(CreateAndFastJoinManager manager, Modes data)
    {
        _manager = manager;
       
        UpdateUI(data);
    }

    /// <summary>
    /// Stores the record first so Data matches what is shown; MakePixelPerfect then resizes the
    /// sprite to the newly set image.
    /// </summary>
    public void UpdateUI(Modes data) 
    {
        _data = data;
        ModeNameLbl.text = _data.modeMsg.ToString(); 
        ModeSprite.spriteName= _data.modeSpriteName.ToString();
        ModeSprite.MakePixelPerfect();
    }
	
    public void Invoke_Click()
    {
    }

    public void SetToggle(bool active)
    {
        Toggle.value = active;
    }
}
