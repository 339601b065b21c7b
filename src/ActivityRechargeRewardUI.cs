/*
 * One reward cell in a recharge row. The owning ActivityRechargeDataInfo gives it a 1-based index
 * through Init, and UpdateUI fills the icon, name and amount. Clicks go to the owner's SelectTab,
 * which calls Select on this cell and UnSelect on its siblings. A selected cell shows the Kuang
 * frame with white colours; an unselected one hides the frame, turns the icon and background black
 * and greys the amount.
 */
using UnityEngine;

public class ActivityRechargeRewardUI : HudItem
{
    public UISprite RewardSprite;
    public UILabel RewardLabel;
    public Mission _taskData;
    public ActivityRechargePanel _winPanel;

    public UILabel titleLab;

    public UISprite Kuang;

    //子内容小框
    public UISprite background;

    private ActivityRechargeDataInfo _manager;

    //用于测试否选中第一个
    [SerializeField] bool _select;

    [System.Serializable]
    public class Btn
    {
        public int index;
    }

    public Btn btn;

    public void Init(Uibase Item)
    {

    }


    public void Init(ActivityRechargeDataInfo manager, int Index)
    {
        _manager = manager;
        // The owner reads btn.index back in SelectTab to record which reward was chosen.
        btn.index = Index;
    }


    public void Invoke_Select()
    {
        _manager.SelectTab(this);
    }

    public void Select()
    {
        _select = true;
        UpdateKuangUI();
    }

    public void UnSelect()
    {
        _select = false;
        UpdateKuangUI();
    }

    private void UpdateKuangUI()
    {
        if (_select)
        {
            Kuang.gameObject.SetActive(true);
            SetColor(Color.white);
            RewardLabel.color = Color.white;
        }
        else
        {
            Kuang.gameObject.SetActive(false);
            SetColor(Color.black);
            RewardLabel.color = Color.gray;
        }
    }

    void SetColor(Color color)
    {
        RewardSprite.color = color;
        background.color = color;
    }

    public GameObject debrisSp;
    public void UpdateUI(Mission taskData, BuyType buyType, int itemId, int count, DataTask vTask)
    {
        _taskData = taskData;

        Uibase _data = new Uibase();
        EquipTool.GetUIBaseByID(itemId, ref _data);
        // When lookup data exists, the icon is scaled to 0.6 and moved 8 units down. Gold and
        // diamond show the raw count, while items format it through ParseDataToTimes with their
        // type.
        if (_data != null)
        {
            RewardSprite.spriteName = _data.spriteid;
            RewardSprite.atlas = UITools.UpdateAtlas(RewardSprite.spriteName);
            RewardSprite.MakePixelPerfect();
            RewardLabel.text = count.ToString();
            titleLab.text = _data.name;

            RewardSprite.transform.localScale = new Vector3(0.6f, 0.6f, 0.6f);
            RewardSprite.transform.localPosition = new Vector3(0f, -8f, 0f);

            if (buyType != BuyType.Gold && buyType != BuyType.Diamond)
            {
                RewardLabel.text = UITools.ParseDataToTimes(count, _data.type);
            }
        }

        // Every cell starts with its frame hidden; the colours from UpdateKuangUI are only applied
        // after Select or UnSelect.
        Kuang.gameObject.SetActive(false);
        debrisSp.SetActive(false);
    }

    public void ShowItemCallback()
    {
        if (_taskData != null)
        {
            var data = _taskData;
            int baseId = 0;
            // Item2Reward wins over Item1Reward when both are valid; with neither, baseId stays 0.
            // _winPanel is not set by either Init, so it has to come from the serialized field.
            if (data.TaskRewardStruct.Item1Reward != -1)
            {
                if (data.TaskRewardStruct.Item1Reward != 0)
                {
                    baseId = data.TaskRewardStruct.Item1Reward;
                }
            }
            if (data.TaskRewardStruct.Item2Reward != -1)
            {
                if (data.TaskRewardStruct.Item2Reward != 0)
                {
                    baseId = data.TaskRewardStruct.Item2Reward;
                }
            }

            WeaponType weaponType = GameStaticData.GetWeaponType(baseId);
            _winPanel.showItemInfoPanel(weaponType, baseId);
        }


    }

}
