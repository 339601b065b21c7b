/*
 * Scrolls system messages across a background strip. GetNextMsg fetches the next message and
 * places the label just off the strip's right edge. Update moves the label left at 80 units per
 * second until it passes the left edge, waits 4 seconds, then fetches the next message.
 */
using UnityEngine;
//走马灯消息管理
public class UpSystemTxtManager : BaseWin {
    public GameObject strLab;
    public GameObject bgSprite;
    private float downTime = 0;
    private float bgSpriteW =0;
    private float toX = 0;
    private float delayTime = 15;
    private DataUpSystemMessage _data;
    private float _delayTime = 4;
	void Start () {
        bgSpriteW = bgSprite.GetComponent<UISprite>().width;
        GetNextMsg();
    }
	void Update () {
        // The pause counts down only after the label has fully left the strip.
        if (strLab.transform.localPosition.x < toX)
        {
            if (_delayTime > 0)
            {
                _delayTime -= Time.deltaTime;
            }
            else
            {
                GetNextMsg();
            }
        }
        else {
            strLab.transform.localPosition = new Vector3(strLab.transform.localPosition.x - Time.deltaTime* 80, strLab.transform.localPosition.y, strLab.transform.localPosition.z);
        }
	}

    void GetNextMsg()
    {
        _data = GameProData.Inst().upSysMsgManager.GetDataUpSystemMessage();
        strLab.GetComponent<UILabel>().text = "[00ffd8]" + _data.msgContent + "[-]";
        float strLabW = strLab.GetComponent<UILabel>().width;
        // Example: a 600-wide background and a 200-wide label start at x = 400 and end at x =
        // -400. That is 800 units, or 10 seconds at 80 per second.
        float curX = bgSpriteW / 2 + (strLabW / 2);
        strLab.transform.localPosition = new Vector3(curX,strLab.transform.localPosition.y, strLab.transform.localPosition.z);
        toX = -bgSpriteW / 2 - (strLabW / 2);
        _delayTime =4;
    }
}
