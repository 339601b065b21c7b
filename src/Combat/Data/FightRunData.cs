/*
 * Keeps the runtime state of one equipment item as up to three CombatForm objects built from an
 * Equipcontainer, along with the ids used to address it. Parse fills the form array from the
 * container's form ids, formType chooses the slot that curForm returns, and the lookup helpers
 * forward to that current form. RPCParam and ParseParam turn each form's primary ammo counts into
 * a pipe-separated string and back, and SyncDynData copies the current form's counts to every
 * form. All forms share one FightVip, either passed in at construction or created by Parse.
 */
using System.Text;
using Fighting;


namespace Combat.Data
{
    /// <summary>
    /// 运行时数据不一定需要有实体,无实体的战斗所需数据
    /// </summary>
    public class FightRunData
    {
        /// <summary>
        /// 唯一的ID号
        /// </summary>
        public int InstanceID;
        /// <summary>
        /// 指向谁的ID
        /// </summary>
        public int ordeId;
        /// <summary>
        /// 服务器的ID
        /// </summary>
        public int serverID;
        /// <summary>
        /// 基数ID
        /// </summary>
        public int baseID;
        /// <summary>
        /// 从属者的ID
        /// </summary>
        public int ownerID;

        private FightVip _vip;
        private EquipformType _formType;
        /// <summary>
        /// Slots 0, 1 and 2 hold the forms built from form1, form2 and form3. A slot stays null
        /// when its id is zero but a later id is set.
        /// </summary>
        private CombatForm[] _forms;

        public FightRunData() { }

        public FightRunData(FightVip vip)
        {
            _vip = vip;
        }

        /// <summary>
        /// Parse runs immediately, so a vip meant to be shared must be passed here. Parse creates
        /// its own FightVip only when none was given.
        /// </summary>
        public FightRunData(int equipID, FightVip vip = null)
        {
            _vip = vip;
            Parse(equipID);
        }

        public FightRunData(Equipcontainer equip, FightVip vip = null)
        {
            _vip = vip;
            Parse(equip);
        }

        public EquipformType formType { get { return _formType; } set { _formType = value; } }
        /// <summary>
        /// Indexes by the numeric value of _formType. It throws when that value is past the array
        /// and returns null for an empty slot, which is why the lookup helpers below check for
        /// null.
        /// </summary>
        public CombatForm curForm { get { return _forms[(int)_formType]; } }
        public int FormCount { get { return _forms.Length; } }

        /// <summary>
        /// 解析 EquipID
        /// </summary>
        /// <param name="equipID"></param>
        /// <returns></returns>
        public void Parse(int equipID)
        {
            // Resolves the container through EquipTool.GetEquipcontainerDataByID, then parses it
            // like the overload below.
            Parse(EquipTool.GetEquipcontainerDataByID(equipID));
        }

        /// <summary>
        /// 解析 Equipcontainer 
        /// </summary>
        /// <param name="equip"></param>
        /// <returns></returns>
        public void Parse(Equipcontainer equip)
        {
            baseID = equip.id;
            // Every Parse returns the item to Form1.
            _formType = EquipformType.Form1;

            if (_vip == null)
                _vip = new FightVip();

            // The array is sized on the first Parse only. Later calls reuse it.
            if (_forms == null)
            {
                // The size is one past the slot of the highest non-zero form id. For example, form1
                // and form2 set with form3 zero gives 2.
                int count = equip.form3 > 0 ? 3 : (equip.form2 > 0 ? 2 : (equip.form1 > 0 ? 1 : 0));
                _forms = new CombatForm[count];
            }

            if (equip.form1 > 0)
            {
                // A form that already exists is reset rather than rebuilt from the new ids.
                if (_forms[0] == null)
                    _forms[0] = new CombatForm(baseID, equip.form1, EquipformType.Form1, _vip);
                else _forms[0].Reset();
            }

            if (equip.form2 > 0)
            {
                if (_forms[1] == null)
                    _forms[1] = new CombatForm(baseID, equip.form2, EquipformType.Form2, _vip);
                else _forms[1].Reset();
            }

            if (equip.form3 > 0)
            {
                if (_forms[2] == null)
                    _forms[2] = new CombatForm(baseID, equip.form3, EquipformType.Form3, _vip);
                else _forms[2].Reset();
            }
        }

        public void RefreshData()
        {
            int length = _forms.Length;
            for (int i = 0; i < length; i++)
            {
                // Empty slots are skipped, and so is any form whose first unit has attribute id
                // 100000111. Each form's units must have at least one element.
                if(_forms[i] != null && _forms[i].units[0].dyn.att.id != 100000111)
                    _forms[i].units[0].dyn.RefreshData(_forms[i].ui);
            }
        }

        public void ResetClip()
        {
            int length = _forms.Length;
            for (int i = 0; i < length; i++)
            {
                // Uses the same filter as RefreshData.
                if (_forms[i] != null && _forms[i].units[0].dyn.att.id != 100000111)
                    _forms[i].units[0].dyn.ResetClip();
            }
        }

        /// <summary>
        /// 重置形态
        /// </summary>
        public void Reset()
        {
            // Resets every form that has been built, then switches back to Form1.
            int length = _forms.Length;
            for (int i = 0; i < length; i++)
            {
                if (_forms[i] != null)
                {
                    _forms[i].Reset();
                }
            }

            _formType = EquipformType.Form1;
        }

        public void ResetEquipFormByType(EquipformType type)
        {
            // A type whose index is past the array is ignored.
            if (_forms.Length > (int)type)
            {
                _forms[(int)type].Reset();
            }
        }

        public CombatDynData GetDynDataByPerformanceType(EquipperformanceType type)
        {
            if (curForm == null)
                return null;

            return curForm.GetDynDataByPerformanceType(type);
        }

        public Equipattribute GetEquipattributeByPerformanceType(EquipperformanceType type)
        {
            if (curForm == null)
                return null;

            return curForm.GetEquipattributeByPerformanceType(type);
        }

        public Equipperformance GetEquipperformanceByPerformanceType(EquipperformanceType type)
        {
            if (curForm == null)
                return null;

            return curForm.GetEquipperformanceByPerformanceType(type);
        }

        /// <summary>
        /// Writes three values per form in slot order (cartridge, leaveCartridge, useCartridge),
        /// all joined by "|". For example, two forms holding 30/90/1 and 20/60/0 give
        /// "30|90|1|20|60|0". Every slot must hold a form, and an empty array returns null rather
        /// than an empty string.
        /// </summary>
        public string RPCParam()
        {
            StringBuilder sb = new StringBuilder();
            if (_forms.Length > 0)
            {
                int length = _forms.Length;
                for (int i = 0; i < length; i++)
                {
                    if (i > 0) sb.Append("|");
                    sb.Append((int)_forms[i].Primary.dyn.cartridge);
                    sb.Append("|");
                    sb.Append((int)_forms[i].Primary.dyn.leaveCartridge);
                    sb.Append("|");
                    sb.Append(_forms[i].Primary.dyn.useCartridge);
                }
                return sb.ToString();
            }
            else return null;
        }

        /// <summary>
        /// Reads the string in groups of three, in the order RPCParam writes them. count is
        /// s.Length / 3, so a trailing incomplete group is dropped, and the string must not hold
        /// more groups than there are slots.
        /// </summary>
        public void ParseParam(string param)
        {
            string[] s = param.Split('|');
            int count = s.Length / 3;
            for (int i = 0; i < count; i++)
            {
                _forms[i].Primary.dyn.cartridge = (XorInt)int.Parse(s[i * 3]);
                _forms[i].Primary.dyn.leaveCartridge = (XorInt)int.Parse(s[i * 3 + 1]);
                _forms[i].Primary.dyn.useCartridge = int.Parse(s[i * 3 + 2]);
            }
            s = null;
        }

        /// <summary>
        /// Copies the current form's primary counts into every form, itself included, so switching
        /// formType afterwards keeps the same ammo. Every slot must hold a form.
        /// </summary>
        public void SyncDynData()
        {
            int cartridge = curForm.Primary.dyn.cartridge.value;
            int leaveCartridge = curForm.Primary.dyn.leaveCartridge.value;
            int useCartridge = curForm.Primary.dyn.useCartridge;
            int length = _forms.Length;
            for (int i = 0; i < length; i++)
            {
                _forms[i].Primary.dyn.cartridge = (XorInt)cartridge;
                _forms[i].Primary.dyn.leaveCartridge = (XorInt)leaveCartridge;
                _forms[i].Primary.dyn.useCartridge = useCartridge;
            }
        }

        /// <summary>
        /// Returns the slot as stored: null for a gap, and an exception for an index past the
        /// array.
        /// </summary>
        public CombatForm GetCombatFormByIndex(int index)
        {
            return _forms[index];
        }

        public override string ToString()
        {
            return string.Format("[FightRunData baseID={0},ownerID={1},ordeId={2},serverID={3},form={4}\n\nform={5}]",
                                 baseID, ownerID, ordeId, serverID, formType, _forms.ToLog());
        }
    }
}
