/*
 * One rule button: Init stores the Rule and a click callback and shows the rule's name; a click
 * passes this button to the callback, and OnSelete shows or hides its highlight.
 */
using UnityEngine;
using System;

/// <summary>
/// 规则说明界面按钮
/// </summary>
public class UIUAVExplainItem : MonoBehaviour
{
	public UILabel Name;
	public GameObject SeleteBg;

	private Rule _Data;
	private Action<UIUAVExplainItem> _clickCallBack;

    public Rule Data
    {
        get { return _Data; }
    } 

	public void Init(Rule data,Action<UIUAVExplainItem> cb)
	{
		_Data = data;
		_clickCallBack = cb;
		Name.text = _Data.name;
	}
	//===================================
	private void OnClick()
	{
		//点击回调
		if (_clickCallBack != null)
		{
			_clickCallBack(this);
		}
	}
	public void OnSelete(bool se)
	{
		SeleteBg.gameObject.SetActive(se);
	}
	//===================================
}
