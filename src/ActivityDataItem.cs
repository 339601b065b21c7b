/*
 * One entry in the activity tab list. Init stores a copy of the activity data and the owning list
 * panel. UpdateUI binds the red point and refreshes the title. A click asks the list's manager to
 * open the activity and then lets the list mark this entry as the only selected one.
 */
using UnityEngine;

public class ActivityDataItem : MonoBehaviour
{
    public UIToggle mToggle;

    private DataActivity _data;

    public UILabel NameLbl;

    private ActivityModeListPanel _manager;

    public NotifityPoint RedPoint;
    public Transform RedPointRoot;
    public UISprite SelectBac;

    [SerializeField]
    private bool _select = false;

    public DataActivity DataActivity
    {
        get { return _data; }
    }

    public void Init(DataActivity data,ActivityModeListPanel manager)
    {
        // Clone is a MemberwiseClone, so the entry keeps its own shallow copy of the activity
        // fields.
        _data = data.Clone() as DataActivity;

        _manager = manager; 
    }

    public void UpdateUI()
    {
        SetRedPointData();
        UpdateNameDisplay();
       
    }

    //设置红点状态
    public void SetRedPointData()
    {
        // The Thity, Seven, Recharge and Continuity types bind the built-in red point to a fixed
        // notification type. Every other type hides it and creates a separate red point under
        // RedPointRoot, keyed by activity id.
        if (_data.type == ActivityType.Thity)
        {
            NotifityPointManager.Instance.ForceSetNotifityPoint(RedPoint, NotifityPointType.DailySigh);
        }
        else if (_data.type == ActivityType.Seven)
        {
            //这个红点我们使用我们自己的红点
            NotifityPointManager.Instance.ForceSetNotifityPoint(RedPoint, NotifityPointType.NewServeGift);
        }
        else if (_data.type == ActivityType.Recharge)
        {
            NotifityPointManager.Instance.ForceSetNotifityPoint(RedPoint, NotifityPointType.ContinuousRecharge);
        }
        else if (_data.type == ActivityType.Continuity)
        {
            NotifityPointManager.Instance.ForceSetNotifityPoint(RedPoint, NotifityPointType.Continuity);
        }
        else
        {
            RedPoint.gameObject.SetActive(false);
            NotifityPointManager.Instance.CreateNotifityPointEspecial(_data.id, NotifityPointType.ActivityReward, RedPointRoot);
        }
    }

    public void Invoke_Click()
    {
        // The list panel's Manager must already be set by RefreshPanel before a click, or this
        // dereference fails.
        _manager.Manager.OpenActivityPanel(_data.id);

        _manager.UpdateNameDisplay(this);
    }

    public void Select()
    {
        _select = true; 
        UpdateNameDisplay();
    }

    public void UnSelect()
    {
        _select = false;
        UpdateNameDisplay();
    }

    public void UpdateNameDisplay()
    {
        NameLbl.text = _data.title;

        // The selected entry gets a white title and a visible background. Unselected entries get a
        // tinted title and a fully transparent background.
        if (_select)
        {
            NameLbl.color = Color.white;
            SelectBac.alpha = 1f;
        }
        else
        {
            NameLbl.color = new Color(172f / 255f, 207f / 255f, 1.0177778f);

            SelectBac.alpha = 0f;
        }
    }
}
