/*
 * Holds the fight HUD pieces for player skill buttons, drone info items and the headshot medal
 * effect. The manager owns a regular and a skin skill button. It maps events 156/157 and 162/163
 * to loading a skill into an empty button or clearing it. The skin button wires events 165 to 167
 * itself and blocks its skill while the local fighter is crouching, in god mode, or has a round
 * waitTime above 1. The drone item builds its prefab instance on first use, and the medal shows an
 * effect for one second after a one-second delay.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Combat.UAV;
using Combat;
using Combat.Controller;
using Combat.Game;
using Combat.Other;

namespace UIFight
{
    

namespace Part
{
    //技能按钮处理
    public class PartPlayerSkillBtnManager
    {
        protected PartPlayerSkillBtn btnSkill = new PartPlayerSkillBtn();
        protected PartPlayerSkinSkillBtn btnSkinSkill = new PartPlayerSkinSkillBtn();
        public PartPlayerSkillBtnManager()
            : base()
        {
        }
        public void Init(Transform parent)
        {
            EventNotify.Add<int[]>((ushort)156, AddBtn);
            EventNotify.Add<int[]>((ushort)157, RemoveBtn);
            EventNotify.Add<int[]>(162, AddSkinBtn);
            EventNotify.Add<int[]>(163, RemoveSkinBtn);

            btnSkill.Init(parent);
            btnSkill.root.name = "PartPlayerSkill1";
            btnSkinSkill.Init(parent);
            btnSkinSkill.root.name = "PartPlayerSkill2";
        }
        /// <summary>
        /// Fills the regular button only while it is empty (CurSkillId -1) and only with the first
        /// id. For example, {12, 15} loads 12, and any later add while 12 is shown is ignored.
        /// </summary>
        private void AddBtn(int[] skillIds)
        {
            if (this.btnSkill != null && this.btnSkill.CurSkillId == -1 && skillIds.Length > 0)
            {
                this.btnSkill.RefreshSkillBtns(skillIds[0]);
            }
        }
        /// <summary>
        /// Clears the regular button, by loading -1, when any id in the list matches the shown
        /// skill.
        /// </summary>
        private void RemoveBtn(int[] skillIds)
        {
            for (int i = 0; i < skillIds.Length; i++)
            {
                if (this.btnSkill != null && skillIds.Length > 0 && this.btnSkill.CurSkillId == skillIds[i])
                {
                    this.btnSkill.RefreshSkillBtns(-1);
                }
            }
        }

        private void AddSkinBtn(int[] skillIds)
        {
            if (this.btnSkinSkill != null && this.btnSkinSkill.CurSkillId == -1 && skillIds.Length > 0)
            {
                this.btnSkinSkill.RefreshSkillBtns(skillIds[0]);
            }
        }
        /// <summary>
        /// Unlike RemoveBtn, only the first id is compared. For example, removing {7, 12} while 12
        /// is shown leaves 12 in place.
        /// </summary>
        private void RemoveSkinBtn(int[] skillIds)
        {
            if (this.btnSkinSkill != null && skillIds.Length > 0 && this.btnSkinSkill.CurSkillId == skillIds[0])
            {
                this.btnSkinSkill.RefreshSkillBtns(-1);
            }
        }
        /// <summary>
        /// Per-frame tick passed on to both buttons; the skin button uses it to recolor its icon.
        /// </summary>
        public void OnUpdate()
        {
            if (this.btnSkill != null)
            {
                this.btnSkill.OnUpdate();
            }
            if (this.btnSkinSkill != null)
            {
                this.btnSkinSkill.OnUpdate();
            }
        }

        public void RefreshPosition()
        {
            if (btnSkill != null)
            {
                btnSkill.RefreshPosition();
            }
            if (btnSkinSkill != null)
            {
                btnSkinSkill.RefreshPosition();
            }
        }
    }

    //皮肤技能
    public class PartPlayerSkinSkillBtn : PartPlayerSkillBtn
    {
        /// <summary>
        /// Found on first use in OnUpdate from CombatTool.first. It stays null, and clicks do
        /// nothing, while that object is not a FightController.
        /// </summary>
        private Combat.Controller.FightController fbc;
        /// <summary>
        /// Starts true, so the skin skill stays blocked until a GodTimeFinish mode event arrives.
        /// </summary>
        private bool isPlayerGod = true;
        public PartPlayerSkinSkillBtn()
            : base()
        {

        }


        /// <summary>
        /// Uses the same prefab and child lookups as the regular button, but the root keeps the
        /// clone's name and starts hidden.
        /// </summary>
        public override void Init(Transform parent)
        {
            if (root == null)
            {
                UnityEngine.GameObject origin = Resources.Load<GameObject>("Hud/UIFightComponent/UIFightPart/PartSkillBtnController");
                if (origin == null)
                {
                    return;
                }
                root = UnityEngine.GameObject.Instantiate(origin) as GameObject;
                _roottf = root.transform;
                _roottf.parent = parent;
            }

            if (_roottf != null)
            {
                iconSkill = _roottf.FindChild("iconSkill").GetComponent<UISprite>();
                cdSkill = _roottf.FindChild("iconSkill/sprite-cd").GetComponent<UISprite>();
                bgSkill = _roottf.FindChild("iconSkill/background").GetComponent<UISprite>();
                UIEventListener.Get(iconSkill.gameObject).onClick = this.OnClick;
                EventNotify.Add<Combat.UAV.UAVBtnState, int>(165, this.RefershUavBtnState);
                EventNotify.Add<int>(166, this.TiggerSkillById);
                EventNotify.Add<float, float, int>(167, ShowCD);
            }

            this.RefreshPosition();
            this.root.SetActive(false);

            // These mode events toggle isPlayerGod, which gates both the icon color and clicks.
            ModeNotify.Add(Combat.Game.ModeEvent.StartPlayerGod, OnStartPlayerGod);
            ModeNotify.Add(Combat.Game.ModeEvent.GodTimeFinish, OnGodTimeFinish);
        }

        private void OnStartPlayerGod()
        {
            isPlayerGod = true;
        }

        private void OnGodTimeFinish()
        {
            isPlayerGod = false;
        }


        /// <summary>
        /// This is not an override; it hides the base OnUpdate. It runs only through a
        /// PartPlayerSkinSkillBtn reference, which is the type of the manager's field.
        /// </summary>
        public void OnUpdate()
        {
            base.OnUpdate();
            if (fbc == null)
            {
                fbc = CombatTool.first as Combat.Controller.FightController;
            }
            if (fbc != null)
            {
                // Recomputed every frame: a white icon means the skill is usable and black means
                // it is blocked.
                if (IsUseSkill())
                {
                    if(iconSkill != null)
                        iconSkill.color = UnityEngine.Color.white;
                }
                else if(iconSkill != null)
                {

                    iconSkill.color = UnityEngine.Color.black;
                }
            }


        }

        /// <summary>
        /// A click needs a zero cooldown fill, a found fighter and IsUseSkill. It then broadcasts
        /// event 73 with false, followed by event 164 with the skill.
        /// </summary>
        public override void OnClick(GameObject go)
        {

            if (this.cdSkill.fillAmount == 0f)
            {
                if (fbc != null)
                {
                    if (IsUseSkill())
                    {
                        EventNotify.Broadcastmsg(73, false);
                        EventNotify.Broadcastmsg<Uavskilldata>(164, this._item);
                    }
                  
                }
            }
        }

        /// <summary>
        /// True only when the fighter is not crouching, god time has ended and the round waitTime
        /// is at most 1. For example, a waitTime of 3 blocks the skill.
        /// </summary>
        private bool IsUseSkill()
        {
            if(!fbc.motor.inputCrouch && !isPlayerGod && PhotonTool.round.waitTime <= 1)//复活中
            {
                return true;
            }
            return false;
        }
    }

    //无人机信息
    public class PartPlayerUavItem
    {
        /// <summary>
        /// Static, so the prefab is loaded once and shared by every item.
        /// </summary>
        private static UnityEngine.Object Prefab;
        private GameObject _item;
        private Transform _tr;
        public GameObject[] star;
        public UILabel lv;
        public UISprite icon;
        public UISprite background;
        public UISprite advanced;
        public PartPlayerUavItem()
        {
        }

        /// <summary>
        /// Instantiates the item under parent at unit scale and the origin and caches its child
        /// widgets. The children of 'Star', in order, become the star array.
        /// </summary>
        public UnityEngine.GameObject Create(Transform parent)
        {
            if (Prefab == null)
            {
                Prefab = Resources.Load("Hud/UIFightComponent/UIFightPart/PartPlayerUavitem", typeof(GameObject));
            }

            _item = UnityEngine.GameObject.Instantiate(Prefab) as GameObject;
            _tr = _item.transform;
            _tr.parent = parent;
            _tr.localScale = Vector3.one;
            _tr.localPosition = Vector3.zero;

            advanced = _tr.FindChild("Sprite-advanced").GetComponent<UISprite>();
            background = _tr.FindChild("Sprite-background").GetComponent<UISprite>();
            icon = _tr.FindChild("Sprite-icon").GetComponent<UISprite>();
            lv = _tr.FindChild("Label-lv").GetComponent<UILabel>();

            Transform startr = _tr.FindChild("Star");

            int n = startr.childCount;
            this.star = new GameObject[n];

            for (int i = 0; i < n; i++)
            {
                this.star[i] = startr.GetChild(i).gameObject;
            }

            return null;
        }

        public void SetLocalPosition(Vector3 position)
        {
            if (_tr != null)
            {
                _tr.localPosition = position;
            }
        }

        /// <summary>
        /// Uses the equipment's vXmlId as the drone id and its gunLevel as the level; the bool
        /// result is dropped.
        /// </summary>
        public void SetData(Transform parent, CSEquipData equip, float scale)
        {
            SetData(parent, equip.vXmlId, equip.gunLevel, scale);
        }

        /// <summary>
        /// Returns false and hides an existing item when the drone id has no container config.
        /// Otherwise it builds the item on first use, fills it and returns true.
        /// </summary>
        public bool SetData(Transform parent, int uavid, int uavlv, float scale)
        {
            Uavcontainer uc = XmlsManager.Inst.UavContainerData.GetDataByID(uavid);
            if (uc != null)
            {
                if (_item == null)
                {
                    Create(parent);
                }
                _item.SetActive(true);
                // Replaces the unit scale set in Create; for example, 0.8 shrinks the item to 80%.
                _tr.localScale = UnityEngine.Vector3.one * scale;
                Uavui u = XmlsManager.Inst.uavui.GetDataByID(uc.uiid);
                this.SetStar(u.quality);
                this.SetIcon(u);
                // A negative level makes the label transparent, but its text is still set below.
                if (uavlv < 0)
                {
                    lv.alpha = 0f;
                }
                lv.text = UITools.GetLevelStr(uavlv);
                EquipTool.GetqualityUavIcon(u.advanced, advanced);
                background.spriteName = UIHandle.GetUAVAdvancedBackgroundColor(u.advanced);
            }
            else
            {
                if (_item != null)
                {
                    _item.SetActive(false);
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Shows the first num stars and hides the rest. For example, num 3 with 5 stars shows
        /// indexes 0 to 2, and a num above the count shows all of them.
        /// </summary>
        protected void SetStar(int num)
        {
            int c = star.Length;
            for (int i = 0; i < c; i++)
            {
                star[i].SetActive(i < num);
            }
        }

        protected void SetIcon(Uavui ui)
        {
            // The atlas is set before the sprite name, so the name is looked up in the atlas
            // returned for that icon.
            this.icon.atlas = UITools.UpdateAtlas(ui.icon);
            this.icon.spriteName = ui.icon;
        }
    }






    //勋章
    public class PartQuaHeadshot : PartBase
    {
        /// <summary>
        /// Built once in Load and toggled by WaitHide.
        /// </summary>
        GameObject effect;

        public PartQuaHeadshot()
        {

        }

        /// <summary>
        /// Load runs here, so the effect exists before WaitHide uses it.
        /// </summary>
        public void Init(GameObject root)
        {
            Log("REFRESH_QUA_DIAMOND Init ");
            ReceiveNotify.Add(90, RefreshQuaDiamond);
            Load(root);
        }

        public void RefreshQuaDiamond()
        {
            // Takes the count from NetReceiveQualifyingHeadShot.num; the overload only logs it.
            RefreshQuaDiamond(NetReceiveQualifyingHeadShot.num);
        }

        public void RefreshQuaDiamond(int val)
        {
            Log("REFRESH_QUA_DIAMOND ", val);

            // Each notice starts its own coroutine on the PVP mode object. Two notices within a
            // second overlap, and the first one's hide cuts the second one's display short.
            PhotonTool.pvp.uimode.StartCoroutine(WaitHide());

        }

        public void Load(GameObject root)
        {
            UnityEngine.GameObject prefab = Resources.Load("Prefabs/effect/UI/headshot_diamond") as GameObject;
            effect = GameObject.Instantiate(prefab) as GameObject;
            effect.transform.parent = root.transform;
            // Places the effect 130 units below root's origin; the Vector2 converts to a Vector3
            // with z set to 0.
            effect.transform.localPosition = Vector2.up * -130f;
            effect.SetActive(false);
        }

        /// <summary>
        /// Waits one second, shows the effect for one second, then hides it.
        /// </summary>
        private IEnumerator WaitHide()
        {
            yield return new WaitForSeconds(1);
            effect.SetActive(true);
            yield return new WaitForSeconds(1);
            effect.SetActive(false);

        }
    }



}
}
