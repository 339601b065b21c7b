using UnityEngine;

public class BigChapterItemManager : BaseWin
{

    public UIButton m_button;

    public BoxCollider m_box;

    public UISprite lockSprite;

    public DataBigChapterItem _data;

    public GameObject MarkCheck;

    private BigChapterData vXmlData;

    public bool isRefresh = true;

    // Use this for initialization
    void Start()
    {
	// With no data assigned the item stays untouched and Update will fail on the null vXmlData.
	if (null != _data) {
		vXmlData = XmlsManager.Inst.pvedate.getBigDataById (_data.id);
        updateLabelShow(m_selfTransform, "NameLabel", _data.name);

        SetThisCanClick(false);
        // The item named "0" is always open; every other item starts locked until Update sees its
        // unlocking stage cleared.
        if (this.name == "0")
        {
            _data.isOpen = true;
        }
        else
        {
            ResetMarkCheck();
        }
	}
    }

    // Update is called once per frame
    void Update()
    {
        // Runs once per refresh request: the lock state is recomputed only when a parent sets
        // isRefresh.
        if (isRefresh)
        {
	
		// A chapter unlocks once the player has data for the stage named by _openBySmallId; with
		// no such data its lock state is left as it was.
		if (null != GameProData.Inst().pvePlotManager.GetDataById (vXmlData._openBySmallId))
		{
			// Chapters whose id divided by 10000 is 2 (ids 20000 to 29999) stay locked even when
			// their stage is cleared.
			if (_data.id / 10000 == 2)
			{
				_data.isOpen = false;
			}
			else
			{
				_data.isOpen = true;
			}
			SetThisCanClick (_data.isOpen);

		}
            isRefresh = false;
        }
    }

    /// <summary>
    /// 设置是否能点击
    /// </summary>
    /// <param name="isCanClick">if set to <c>true</c> [is can click].</param>
    public void SetThisCanClick(bool isCanClick)
    {
        lockSprite.gameObject.SetActive(!isCanClick);
        m_button.enabled = isCanClick;
    }

    /// <summary>
    /// Resets the mark check.
    /// </summary>
    public void ResetMarkCheck ()
    {
        MarkCheck.SetActive (false);
    }

	/// <summary>
	/// 选中
	/// </summary>
	public void ClickFinish ()
	{
		MarkCheck.SetActive (true);
	}

}
