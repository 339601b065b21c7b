/*
 * Drives one PVE prop button. Refresh takes a PvePropUseData, shows its count and, when cd is
 * positive, starts a countdown that Update runs by lowering cd each frame and filling _fillDir. A
 * click sends UsePveProp with the prop id up the hierarchy, but only while data is set, cd has run
 * out and num is positive.
 */
using UnityEngine;

public class PvePropUseData
{
    public int id;
    public int num;
    public float cd;
    public int maxCD;
    public int addValue;
    public int data1;
    public string picurl = string.Empty;
}

public class PvePropUseManager : BaseWin
{
    private PvePropUseData _data;
    public UISprite _fillDir;
    private int maxCd = 0;

    private bool startTimeDown;
    private void Start()
    {
        UIEventListener listener = UIEventListener.Get(m_selfTransform.gameObject);
        listener.onClick = new UIEventListener.VoidDelegate(OnClickThis);

    }

    void Update()
    {
        if (startTimeDown)
        {
            _data.cd -= Time.deltaTime;
            // Fill is the elapsed share of maxCd: maxCd 10 and cd 4 give 0.6. Clamping m at 0 lets
            // the fill reach exactly 1, so the countdown can end.
            float m = _data.cd / maxCd;
            if(m < 0)
            {
                m = 0;
            }
            _fillDir.fillAmount = 1 - m;
            if(_fillDir.fillAmount == 1)
            {
                startTimeDown = false;
                _fillDir.fillAmount = 0;
            }
        }
    }

    public void Refresh(PvePropUseData vData)
    {
        _data = vData;
        maxCd = 0;
        _fillDir.fillAmount = 1f;
        startTimeDown = false; 

        if (_data != null)
        {
            maxCd = (int)_data.cd;
            _fillDir.fillAmount = 0f;

            updateLabelShow(m_selfTransform, "NumLabel", _data.num.ToString());

            if (_data.cd > 0)
            {
                startTimeDown = true; 
            }
        }
    }

    void OnClickThis(GameObject go)
    {
        if (_data == null)
            return;

        if (_data.cd > 0f)
            return;

        if(_data.num <= 0)
        {
            return;
        }

        gameObject.SendMessageUpwards("UsePveProp", _data.id, SendMessageOptions.DontRequireReceiver);
    }

}
