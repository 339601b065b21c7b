/*
 * One slot in a material-selection list. Awake wires the deduct button and starts the slot empty
 * and hidden. InitData fills the icon and "name x count" label, looks up the material's
 * BiomaterialData by base ID, writes the count and server ID into it, and totals its exp and
 * money. The deduct button reports the material with -1 through Callback, so the owner of the
 * callback changes the counts. Clicking the slot sets the chooser settings in ModifiedStatic and
 * sends OpenChooseEquip up the hierarchy.
 */
using UnityEngine;

//选择材料显示Item
public class MaterialItem : MonoBehaviour
{
    public GameObject btnDeduct;
    public UISprite itemIcon;
    public UILabel itemNameAndNum;

    private GameObject _gameObj;
    private DataItemForProp _data;
    private BiomaterialData _biomaterialData;
    private int _sumExp;
    private int _sumMoney;

    public delegate void OnCallBack(BiomaterialData biodata, int num);
    /// <summary>
    /// Set by the owning list. The slot never changes its own count; it only reports the material
    /// and a delta.
    /// </summary>
    public OnCallBack Callback;

    public DataItemForProp data
    {
        get
        {
            return _data;
        }
    }

    public BiomaterialData biomaterialData
    {
        get
        {
            return _biomaterialData;
        }
    }

    public int SumExp
    {
        get
        {
            return _sumExp;
        }
    }

    public int SumMoney
    {
        get
        {
            return _sumMoney;
        }
    }

    void Awake()
    {
        _gameObj = this.gameObject;
        AddEventListener();
        // Passing null hides the button, icon and label until real data arrives.
        InitData(null);
    }

    private void AddEventListener()
    {
        UIEventListener.Get(btnDeduct).onClick = OnBtnClick;
    }

    private void OnBtnClick(GameObject gameObj)
    {
        SetItemNum(-1);
    }

    /// <summary>
    /// Invoked by name through NGUI's click message on this object's collider.
    /// </summary>
    private void OnClick()
    {
        // The static chooser settings are written before the message is sent, so the chooser reads
        // them when it opens: class type 8, at most 5 picks, multi-select, and a new filter.
        ModifiedStatic.ChooseEquipClassType = 8;
        ModifiedStatic.ListMaxCount = 5;
        ModifiedStatic.isMultyType = true;
        ModifiedStatic.chooseEquipFilter = new ChooseEquipFilter();
        // DontRequireReceiver means no error is raised if no ancestor handles OpenChooseEquip.
        this.gameObject.SendMessageUpwards("OpenChooseEquip", "选择材料", SendMessageOptions.DontRequireReceiver);
        Debug.Log("选择材料");
    }

    public void InitData(DataItemForProp itemData)
    {
        _data = itemData;
        if (itemData == null)
        {
            SetActiveByInfo(false);
        }
        else
        {
            SetActiveByInfo(true);
            itemIcon.spriteName = _data.imageURL;
            // The label has no space around the "x", for example "Orex3".
            itemNameAndNum.text = _data.baseItemData.name + "x" + _data.curItemData.number;
            // num and serverId are written onto the object this lookup returns.
            _biomaterialData = XmlsManager.Inst._biomaterialXToData.GetBiomaterialDataById(itemData.baseItemData.baseID);
            _biomaterialData.num = _data.curItemData.number;
            _biomaterialData.serverId = _data.id;
            // The totals scale with the count: exp 50 and money 10 with 3 items give 150 exp and
            // 30 money.
            _sumExp = _biomaterialData.exp * _biomaterialData.num;
            _sumMoney = _biomaterialData.money * _biomaterialData.num;
        }
    }

    public void SetItemNum(int num)
    {
        
        if (this.Callback != null)
        {
            this.Callback(_biomaterialData, num);
        }
    }

    private void SetActiveByInfo(bool isShow)
    {
        btnDeduct.SetActive(isShow);
        itemIcon.gameObject.SetActive(isShow);
        itemNameAndNum.gameObject.SetActive(isShow);
    }
}
