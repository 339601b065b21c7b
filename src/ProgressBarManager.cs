/*
 * Drives a UISlider toward a target value with smoothing. curProgress is the target, clamped to
 * the range 0 to ProgressValue. Each frame Update eases _oldValue toward it and shows _oldValue /
 * ProgressValue. MaxPowerStr is written to the "MaxPowerLabel" child when it is set and again in
 * Start.
 */
using UnityEngine;

public class ProgressBarManager : BaseWin
{
	private UISlider objUiSlider;
    private GameObject maxPowerLab;
    public UISprite Foreground;
    public UISprite Flag;
	private Transform m_tranform;
    public string _MaxPowerStr = "";
	
    public float TweenTime = 0.5f;
    private float changeValue;

    /// <summary>
    /// The full-scale value. Progress values are divided by it to get the slider's 0 to 1 range.
    /// </summary>
    private float _progressValue = 100;

    /// <summary>
    /// Setting this public field directly skips the clamp that the curProgress setter applies.
    /// </summary>
    public float _curProgress = 0;
    private float _oldValue= 0;

    public string MaxPowerStr
    {
        get { return _MaxPowerStr; }
        set
        {
            _MaxPowerStr = value;
            // Before Start, maxPowerLab is null, so the text is only stored; Start writes it.
            setPowerStr();
        }
    }

    public float ProgressValue
    {
        get { return _progressValue; }
        set
        {
            _progressValue = value;
        }
    }
	
	
	public float curProgress
	{
		get{ return _curProgress;}
		set
		{
			_curProgress = value;
			// Clamp example: with ProgressValue 100, setting 130 stores 100 and setting -5 stores
			// 0.
			_curProgress = _curProgress > _progressValue ? _progressValue : _curProgress;
			_curProgress = _curProgress < 0 ? 0 : _curProgress;
		}
	}
    public UISprite foreground
    {
        get { return Foreground; }
        set {
            Foreground = value;
        }
    }

	// Use this for initialization
	void Start ()
    {
		//初始化
		m_tranform = transform;
        objUiSlider = this.gameObject.GetComponent<UISlider>();
        objUiSlider.value = 0;
        maxPowerLab = getGameObjForEvent(m_tranform, "MaxPowerLabel");
        
        setPowerStr();
	}

    // Update is called once per frame
	void Update ()
    {
        if (gameObject.activeSelf)
        {
            // The slider moves 10% of the remaining gap each frame, so the speed depends on frame
            // rate. Going from 0 toward 80 gives 8, then 15.2.
            _oldValue = Mathf.Lerp(_oldValue, _curProgress, 0.1f);
            if (objUiSlider != null)
                    objUiSlider.value = _oldValue / _progressValue;
		        
		        if( changeValue != 0 )
		        {
                    if (objUiSlider != null)
                    {
                        objUiSlider.value += changeValue;
                        if (objUiSlider.value >= curProgress / _progressValue - 0.02f
                            && objUiSlider.value <= curProgress / _progressValue + 0.02f)
                        {
                            objUiSlider.value = curProgress / _progressValue;
                            changeValue = 0;
                        }
                    }
		        }
		        
        }
    }
    void setPowerStr()
    {
        if (maxPowerLab != null)
        { 
            maxPowerLab.GetComponent<UILabel>().text = _MaxPowerStr;
        }
    }
	//设置进度条进度
	public void setBarValue()
	{
        if (objUiSlider != null)
        {
            objUiSlider.value = 0.0f;
            // _oldValue is left as it was, so on the next Update the slider jumps back near its
            // old value and then eases down to 0.
            curProgress = 0.0f;
        }
	}
}
