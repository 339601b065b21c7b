/*
 * Typewriter dialogue. UpdateData loads the mission's chaptertalk text, clears the label, and
 * starts revealing the text one character every 0.05 s while Panel is active. WomanTalkClick opens
 * the panel, shows the whole text if it is still typing, and otherwise closes the panel.
 */
using UnityEngine;

public class WomanTalk : MonoBehaviour
{
	public GameObject Panel;
	public DataTask _data;
	public UILabel Label;
	
	private string _content;
	private float _curTime;
	private int _curIndex = 0;
	private bool _startShow = false;
	private float _intervalTime = 0.05f;//打印文字间隔时间
	
	public void UpdateData(DataTask data)
	{
		_data = data;
		Label.text = string.Empty;
		_content = _data.mission.chaptertalk;
		_curTime = Time.time;
		_curIndex = 0;
		_startShow = true;
		this.gameObject.SetActive(true);
	}

	void Update()
	{
		// Typing pauses while Panel is inactive and resumes from _curIndex when it is shown again.
		if(Panel.activeSelf && _curIndex < _content.Length)
		{
			if( Time.time > _curTime + _intervalTime && _startShow)
			{
				_curTime = Time.time;
				Label.text += _content[_curIndex].ToString();
				_curIndex++;
			}
		}
	}
	
	/// <summary>
	/// 女人点击后显示聊天框
	/// </summary>
	public void WomanTalkClick()
	{
		if(Panel.activeSelf)
		{

			// Example: the first click opens the panel, a click during typing shows the full text,
			// and the next click hides the panel.
			if(_curIndex < _content.Length)
			{
				Label.text = _content;
				_curIndex = _content.Length;
			}
			else
			{
				Panel.SetActive(false);
			}

		}
		else
		{
			Panel.SetActive(true);
		}
	}
}
