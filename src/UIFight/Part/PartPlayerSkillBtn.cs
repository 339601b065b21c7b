using UnityEngine;
using Combat.UAV;

namespace UIFight.Part
{
    /// <summary>
    /// The player's own skill button. PartPlayerSkillBtnManager fills it by skill id (events 156/157);
    /// state, trigger and cooldown come through events 159/160/161, and a click sends the skill as 158.
    /// PartPlayerSkinSkillBtn is the same button on other event ids.
    /// </summary>
    public class PartPlayerSkillBtn : PartSkillBtnController
    {
        private float _cdLeft;
        private float _cdTotal;

        public PartPlayerSkillBtn()
            : base()
        {
        }

        public override void Init(Transform parent)
        {
            if (root == null)
            {
                GameObject origin = Resources.Load<GameObject>("Hud/UIFightComponent/UIFightPart/PartSkillBtnController");
                if (origin == null)
                {
                    return;
                }
                root = GameObject.Instantiate(origin) as GameObject;
                _roottf = root.transform;
                _roottf.parent = parent;
            }

            if (_roottf != null)
            {
                iconSkill = _roottf.FindChild("iconSkill").GetComponent<UISprite>();
                cdSkill = _roottf.FindChild("iconSkill/sprite-cd").GetComponent<UISprite>();
                bgSkill = _roottf.FindChild("iconSkill/background").GetComponent<UISprite>();
                UIEventListener.Get(iconSkill.gameObject).onClick = this.OnClick;
                EventNotify.Add<UAVBtnState, int>(159, this.RefershUavBtnState);
                EventNotify.Add<int>(160, this.TiggerSkillById);
                EventNotify.Add<float, float, int>(161, this.ShowCD);
            }

            this.RefreshPosition();
            this.root.SetActive(false);
        }

        public override void OnClick(GameObject go)
        {
            if (_item != null && this.cdSkill.fillAmount == 0f)
            {
                EventNotify.Broadcastmsg(73, false);
                EventNotify.Broadcastmsg<Uavskilldata>(158, this._item);
            }
        }

        /// <summary>
        /// An id of 0 or below empties the button (CurSkillId back to -1) and hides it.
        /// </summary>
        public void RefreshSkillBtns(int id)
        {
            if (id <= 0)
            {
                _curSkillId = -1;
                _item = null;
                _cdLeft = 0f;
                if (root != null)
                    root.SetActive(false);
                return;
            }
            _item = XmlsManager.Inst.UavSkillToXData.GetDataByID(id);
            if (_item == null || root == null)
            {
                return;
            }
            _curSkillId = id;
            root.SetActive(true);
            this.iconSkill.depth = 3;
            this.cdSkill.depth = 5;
            iconSkill.spriteName = _item.spriteid;
            bgSkill.spriteName = GetSkillBackground(_item);
            iconSkill.MakePixelPerfect();
            RefershUavBtnState(UAVBtnState.Open);
        }

        /// <summary>
        /// Only the state of the skill this button holds is taken.
        /// </summary>
        protected void RefershUavBtnState(UAVBtnState state, int skillId)
        {
            if (skillId == _curSkillId && cdSkill != null)
            {
                RefershUavBtnState(state);
            }
        }

        /// <summary>
        /// Shows the cooldown of total seconds that ends at the game time end for the skill this
        /// button holds; OnUpdate runs it down.
        /// </summary>
        public void ShowCD(float total, float end, int skillId)
        {
            if (skillId != _curSkillId || cdSkill == null)
            {
                return;
            }
            _cdTotal = total;
            _cdLeft = total > 0f ? Mathf.Clamp(end - Time.time, 0f, total) : 0f;
            cdSkill.fillAmount = _cdTotal > 0f ? _cdLeft / _cdTotal : 0f;
        }

        public void OnUpdate()
        {
            if (_cdLeft <= 0f || cdSkill == null)
            {
                return;
            }
            _cdLeft -= Time.deltaTime;
            if (_cdLeft <= 0f)
            {
                _cdLeft = 0f;
            }
            cdSkill.fillAmount = _cdTotal > 0f ? _cdLeft / _cdTotal : 0f;
        }
    }
}
