/*
 * Turns buff data arriving through EventNotify into PartSkillBuffBase views and ticks them every
 * frame. Init creates _list and registers four handlers, so it must run before events arrive; Load
 * calls it, and OnDestroy releases the same four. CreateBuffUI (event 151) keeps at most one entry
 * in _list per buff type, and per item-parameter type for Property buffs, refreshing or ending a
 * match instead of adding another. RefreshBuffUISimple (event 178) manages a separate single
 * current view. Event 153 ends every listed buff, and function 155 reports whether a listed
 * BUFE_CD2_1 buff comes from the current weapon's skills.
 */
using UnityEngine;
using System.Collections.Generic;
using Combat;
using Combat.Data;
using Combat.Enum;
using UIFight.Part;

public class BuffUIManager : MonoBehaviour
{
    public UIScrollView IconScrollView;
    public UIGrid IconGrid;
    public UIGrid DescGrid;
    public GameObject SpritePrefab;
    public GameObject LabelPrefab;

    /// <summary>
    /// Views made by CreateBuffUI; Update, BuffReset and GetHasNotExpendBullet iterate it, and it
    /// is null until Init runs.
    /// </summary>
    private List<PartSkillBuffBase> _list;
    /// <summary>
    /// The one view handled by RefreshBuffUISimple; it is not added to _list there.
    /// </summary>
    private UIFight.Part.PartSkillBuffBase curSkillBuffActing = null;

    public static BuffUIManager Load(Transform parent)
    {

        GameObject source = Resources.Load("Hud/UIFightComponent/UIFightMode/BuffUIManager", typeof(GameObject)) as GameObject;
        GameObject buffUIObj = GameObject.Instantiate(source) as GameObject;
        buffUIObj.transform.parent = parent;
        buffUIObj.transform.localPosition = Vector3.zero;
        buffUIObj.transform.localScale = Vector3.one;

        BuffUIManager script = buffUIObj.GetComponent<BuffUIManager>();

        // Init runs here, right after instantiation and before Start, so the handlers are in place
        // as soon as Load returns.
        script.Init();

        return script;
    }

    void Start()
    {
        // The game mode string picks the scroll view's x offset: -122 for these two modes, 58 for
        // all others.
        if(PhotonTool.lastRoomData.gameMode == "Inf"||PhotonTool.lastRoomData.gameMode =="Vinf")
        {
            this.IconScrollView.transform.localPosition = new Vector3(-122, -266, 0);
        }
        else
        {
            this.IconScrollView.transform.localPosition = new Vector3(58, -266, 0);
        }
    }

    public void Init()
    {
        this._list = new List<PartSkillBuffBase>();

        // Prefabs are hidden, and AddToGrid activates each label clone it makes.
        this.LabelPrefab.SetActive(false);
        this.SpritePrefab.SetActive(false);

        // Each id and handler pair here must match a Release call in OnDestroy.
        EventNotify.Add<Uavbuffdata, bool>((ushort)151, this.CreateBuffUI);
        EventNotify.Add<Uavbuffdata>((ushort)178, this.RefreshBuffUISimple);
        EventNotify.Add((ushort)153, this.BuffReset);
        EventNotify.AddFun<bool>(155, this.GetHasNotExpendBullet);
    }

    /// <summary>
    /// 需求变更为，只会显示一个技能图标
    /// </summary>
    /// <param name="data"></param>
    private void RefreshBuffUISimple(Uavbuffdata data)
    {
        if (data != null)
        {
            // Only a change of buff id replaces the view. Example: the current id is 5; new data
            // with id 5 changes nothing, while id 7 ends the old view and creates a new one.
            bool bNeedCreate = false;

            if (this.curSkillBuffActing != null)
            {
                if (this.curSkillBuffActing.Data.id != data.id)
                {
                    this.curSkillBuffActing.Over();
                    bNeedCreate = true;
                }
            }
            else
            {
                bNeedCreate = true;
            }

            if (bNeedCreate)
            {
                PartSkillBuffBase buff = this.InstSkillBuff(data);

                // InstSkillBuff returns null for a Property buff whose item parameter is missing
                // or of an unlisted type, and then no new view is created.
                if(buff != null)
                {
                    buff.Init(data, this.transform, this);
                    buff.SetState(true);

                    this.curSkillBuffActing = buff;
                }
            }
        }
        else
        {
            // Null data ends the current view and clears the reference.
            if (this.curSkillBuffActing != null)
            {
                this.curSkillBuffActing.Over();
            }
            curSkillBuffActing = null;
        }
    }

    private PartSkillBuffBase InstSkillBuff(Uavbuffdata data)
    {
        PartSkillBuffBase buff = null;
        // Sleep shares the Stun view, WhiteBlack and BlackWater share one view, and unlisted types
        // get the default view.
        switch ((BuffType)(data.type))
        {
            case BuffType.Icebound:
                buff = new PartSkillBingDong();
                break;
            case BuffType.Paralysis:
                buff = new PartSkillMabi();
                break;
            case BuffType.Treat:
                buff = new PartSkillTreat();
                break;
            case BuffType.Stun:
                buff = new PartSkillStun();
                break;
            case BuffType.Sleep:
                buff = new PartSkillStun();
                break;
            case BuffType.Shield:
                buff = new PartSkillShield();
                break;
            case BuffType.InfShield:
                buff = new PartSkillInfShield();
                break;
            case BuffType.Property:
                // Property buffs choose their view by the item parameter's type; PlayerDamage uses
                // the slow view.
                Itemparameter props = VirtualData.Inst.itemp.GetDataByID(data.itemparameterid);
                if (props != null)
                {
                    switch ((ItemType)props.type)
                    {
                        case ItemType.PlayerSpeedFastPer:
                            buff = new PartSkillFast();
                            break;
                        case ItemType.PlayerSpeedSlowPer:
                            buff = new PartSkillSlow();
                            break;
                        case ItemType.PlayerDamage:
                            buff = new PartSkillSlow();
                            break;
                    }
                }
                break;
            case BuffType.WhiteBlack:
            case BuffType.BlackWater:
                buff = new PartSkillDebufer();
                break;
            default:
                buff = new PartSkillDefault();
                break;
        }

        return buff;
    }

    void Update()
    {
        for (int i = 0; i < this._list.Count; i++)
        {
            this._list[i].OnUpdate();
        }
    }

    public void AddToGrid(UISprite sprite, Uavbuffdata data)
    {
        // At most two description labels exist at once, and each is destroyed after 5 seconds,
        // which frees a slot.
        if (this.DescGrid.transform.childCount < 2)
        {
            GameObject labelWord = GameObject.Instantiate(this.LabelPrefab, Vector3.zero, Quaternion.identity) as GameObject;
            labelWord.SetActive(true);
            labelWord.GetComponent<UILabel>().text = data.des;
            this.DescGrid.AddChild(labelWord.transform);

            GameObject.Destroy(labelWord.gameObject, 5.0f);
        }
    }

    private bool GetHasNotExpendBullet()
    {
        // Checks the first listed BUFE_CD2_1 entry. If the first cache has normal weapon data, it
        // returns true only when a skill of that weapon's primary form carries a BUFE_CD2_1 buff.
        // Without weapon data it goes on to later entries.
        if (this._list != null)
        {
            for (int i = 0; i < this._list.Count; i++)
            {
                if (this._list[i].Data.type == (int)BuffType.BUFE_CD2_1)
                {
                    PlayerWponCache castPlayerCache = CombatTool.firstCache;
                    FightRunData fightRunData = castPlayerCache == null ? null : castPlayerCache.lastNorWponItem;
                    if (fightRunData != null)
                    {
                        Uavskilldata skilldata = null;
                        Uavbuffdata buffdata = null;

                        // Chains skill ids to skill data, then buff ids to buff data; ids with no
                        // data are skipped.
                        for (int j = 0; j < fightRunData.curForm.Primary.attr.uavskill.Length; j++)
                        {
                            skilldata = XmlsManager.Inst.UavSkillToXData.GetDataByID(fightRunData.curForm.Primary.attr.uavskill[j]);
                            if (skilldata != null)
                            {
                                for (int k = 0; k < skilldata.buffid.Length; k++)
                                {
                                    buffdata = XmlsManager.Inst.UavBuffDatas.GetDataByID(skilldata.buffid[k]);
                                    if (buffdata != null && buffdata.type == (int)BuffType.BUFE_CD2_1)
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                        // Once weapon data is found, this search settles the answer, and later
                        // list entries are not checked.
                        return false;
                    }
                }
            }
        }

        return false;
    }

    public void BuffReset()
    {
        // Each entry is ended, but this loop leaves all of them in _list.
        for (int i = 0; i < this._list.Count; i++)
        {
            this._list[i].Over();
        }
    }

    void OnDestroy()
    {
        EventNotify.Release<Uavbuffdata, bool>((ushort)151, this.CreateBuffUI);
        EventNotify.Release((ushort)153, this.BuffReset);
        EventNotify.Release<Uavbuffdata>((ushort)178, this.RefreshBuffUISimple);
        EventNotify.ReleaseFun<bool>(155, this.GetHasNotExpendBullet);
    }

    private void CreateBuffUI(Uavbuffdata buff, bool active)
    {
        // An inactive BUFE_CD2_1 event removes the first listed BUFE_CD2_1 entry without calling
        // Over and stops. Other inactive events go on to the matching loop below.
        if (!active)
        {
            for (int i = 0; i < this._list.Count; i++)
            {
                if (this._list[i].Data.type == (int)BuffType.BUFE_CD2_1 && buff.type == (int)BuffType.BUFE_CD2_1)
                {
                    this._list.Remove(this._list[i]);
                    return;
                }
            }
        }

        // Item parameter of the incoming buff, used to tell Property buffs apart.
        Itemparameter props = VirtualData.Inst.itemp.GetDataByID(buff.itemparameterid);

        for (int i = 0; i < this._list.Count; i++)
        {
            bool isType = true;
            PartSkillBuffBase temp = this._list[i];
            // Two Property entries count as different when both parameters resolve and their item
            // types differ. Example: a listed fast buff and an incoming slow buff give isType
            // false, so a second view is created.
            if (props != null && temp.Data.type == (int)BuffType.Property && temp.Data.itemparameterid > 0)
            {
                Itemparameter tempProps = VirtualData.Inst.itemp.GetDataByID(temp.Data.itemparameterid);
                if (tempProps != null)
                {
                    isType = tempProps.type == props.type;
                }
            }

            // A match is updated with the new data when active, or ended when inactive; no new
            // entry is added in either case.
            if (temp.Data.type == buff.type && isType)
            {
                if (active)
                {
                    temp.Data = buff;
                    temp.Refresh();
                }
                else
                {
                    temp.Over();
                }
                return;
            }
        }

        // With no match a new view is created even for an inactive event, and it starts with
        // SetState(false).
        PartSkillBuffBase skillBuff = this.InstSkillBuff(buff);

        if (skillBuff != null)
        {
            skillBuff.Init(buff, this.transform, this);
            skillBuff.SetState(active);

            this._list.Add(skillBuff);
        }
    }
}
