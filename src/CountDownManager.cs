/*
 * Counts down from countDownMax seconds and shows the remaining time as a filling slider and two
 * digit sprites. The first Update converts the seconds to milliseconds, and each later frame
 * subtracts the frame time. When the time reaches zero, it calls GameProData's onClickSupply with
 * true and the local player's ID, then destroys itself.
 */
using UnityEngine;

public class CountDownManager : BaseWin
{	
	private Transform m_tranform;
	
	//UI Events
	private GameObject ProgressBar;	
	private GameObject SingledigitsSprite;
	private GameObject TendigitsSprite;

    public int countDownMax;  
    /// <summary>
    /// -1 means the countdown has not started. Because of this, a countDownMax set any time before
    /// the first Update is used.
    /// </summary>
    private int _downTime = -1;
	// Use this for initialization
	void Start ()
    {
		//初始化
		m_tranform = transform;		
        //部件
		ProgressBar = getGameObjForEvent(m_tranform,  "ProgressBar");
		SingledigitsSprite = getGameObjForEvent(m_tranform,  "SingledigitsSprite");
		TendigitsSprite = getGameObjForEvent(m_tranform,  "TendigitsSprite");

    }
	
	// Update is called once per frame
	void Update ()
    {
        
        //进度条
        //总时间(ms)
        if (_downTime == -1)
        {
            _downTime = countDownMax * 1000;
        }
        if (_downTime > 0)
        {
            // Frame time is truncated to whole milliseconds and the result is clamped at 0. For
            // example, a deltaTime of 0.0167 takes 16 ms off.
            _downTime = Mathf.Max(0, _downTime - (int)(Time.deltaTime * 1000));
            showTime(_downTime);
        }
        else 
        {
            // With countDownMax at 0, this branch runs on the first frame.
            if (GameProData.Inst().onClickSupply != null)
            {
                GameProData.Inst().onClickSupply(true, GameProData.Inst().player.me.playerID);
            }
             
            _downTime = 0;
            Destroy(gameObject); 
        }
	}
    //显示时间
    private void showTime(int vTime)
    {
        if (ProgressBar != null)
        {            

            float fDownTime = (countDownMax * 1000);
            // vR is the fraction still remaining, so the slider fills as time passes. With 3000 of
            // 10000 ms left, the value is 0.7.
            float vR = vTime / fDownTime;
            ProgressBar.GetComponent<UISlider>().value = 1 - vR; 
        }

        // Whole seconds are shown and only the last two digits appear. 12345 ms shows 1 and 2;
        // 5400 ms shows 5 with the tens sprite blank.
        int a = vTime / 1000;
        string b = a.ToString();
        TendigitsSprite.GetComponent<UISprite>().spriteName = "";
        if (b.Length > 1)
        {
            TendigitsSprite.GetComponent<UISprite>().spriteName = "battle_" + b.Substring(b.Length-2, 1);
        }
        SingledigitsSprite.GetComponent<UISprite>().spriteName = "battle_" + b.Substring(b.Length-1, 1);
    }
}
