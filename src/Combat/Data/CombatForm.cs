/*
 * Builds one weapon form from its table ID: it looks up the form record and its UI record, then
 * makes one unit per attribute ID. Each unit pairs an attribute record with the performance record
 * at the same index and owns its own CombatDynData. Callers reach a unit by casting a performance
 * type to an int and using it as an array index, and Reset passes the shared UI record to every
 * unit so each can reload its ammo state.
 */
using Combat.Enum;
using UIFight.Part;
using UIFight;

namespace Combat.Data 
{
    public class CombatForm
    {
        public int InstanceID;

        CombatFormUnit[] _units;
        Equipui _ui;
        Equipform _form;
        EquipformType _formType;

        public CombatForm(int wponID, int formID, EquipformType formType, Fighting.FightVip vip)
        {
            // Each form gets its own random instance ID, separate from the IDs of its units.
            InstanceID = UUID.RandomID();
            _formType = formType;

            _form = EquipTool.GetEquipformDataByID(formID);
            _ui = EquipTool.GetEquipuiDataByID(_form.uiid);

            // The unit count follows attributeid, and performanceid is read at the same indexes,
            // so it must be at least as long.
            _units = new CombatFormUnit[_form.attributeid.Length];
            for (int i = 0; i < _units.Length; i++)
            {
                _units[i] = new CombatFormUnit(_ui, _form.attributeid[i], _form.performanceid[i], _formType);
                _units[i].SetWpon(wponID, formID);
            }
        }

        public Equipui ui
        {
            get { return _ui; }
        }

        public Equipform form
        {
            get { return _form; }
        }

        public CombatFormUnit Primary
        {
            // Unit 0 is the primary one. With no units, reading this throws
            // IndexOutOfRangeException.
            get { return _units[0]; }
        }

        public CombatFormUnit[] units
        {
            get { return _units; }
        }

        public EquipformType formType 
        {
            get { return _formType; }
        }

        public void Reset()
        {
            for (int i = units.Length, j = 0; j < i; j++)
            {
                _units[j].Reset(_ui);
            }
        }

        public CombatFormUnit GetFormUnitByPerformanceType(EquipperformanceType type)
        {
           
            // A performance type's integer value is its unit's position. A type past the end of
            // the array gives null instead of throwing.
            int index = (int)type;
            if (_units.Length > index)
                return _units[index];
            return null;
        }

        public CombatDynData GetDynDataByPerformanceType(EquipperformanceType type)
        {
            CombatFormUnit bu = GetFormUnitByPerformanceType(type);
            if (bu != null)
                return bu.dyn;
            return null;
        }

        public Equipattribute GetEquipattributeByPerformanceType(EquipperformanceType type)
        {
            CombatFormUnit bu = GetFormUnitByPerformanceType(type);
            if (bu != null)
                return bu.attr;
            return null;
        }

        public Equipperformance GetEquipperformanceByPerformanceType(EquipperformanceType type)
        {
            CombatFormUnit bu = GetFormUnitByPerformanceType(type);
            if (bu != null)
                return bu.perf;
            return null;
        }

        public override string ToString()
        {
            return string.Format("\n[CombatForm  wponSoft={0}, wponType={1}, units={2}]\n", 
                (WponSoft)ui.weaponsoft, (WponType)ui.subclass, units.ToLog<CombatFormUnit>());
        }

        /// <summary>
        /// One attribute and performance pair of a form, with its own ammo state and random
        /// instance ID.
        /// </summary>
        public class CombatFormUnit
        {
            int mInstanceID;
            int _wponID;
            int _formID;
            EquipperformanceType _perfType;
            CombatDynData _dyn;
            Equipattribute _attr;
            Equipperformance _perf;
            EquipformType _formType;

            public CombatFormUnit(Equipui ui, int attrID, int perfID, EquipformType type)
            {
                _formType = type;
                _attr = EquipTool.GetEquipattributeDataByID(attrID);
                _perf = EquipTool.GetEquipperformanceDataByID(perfID);
                _dyn = new CombatDynData();
                // When the attribute ID finds no record, the ammo state stays unset, and Reset
                // skips it the same way.
                if (_attr != null)
                {
                    _dyn.Reset(ui, _attr);
                }
                mInstanceID = UUID.RandomID();
            }

            public EquipformType formType
            {
                get { return _formType; }
                set { _formType = value; }
            }

            public int InstanceID
            {
                get { return mInstanceID; }
            }

            public int wponID
            {
                get { return _wponID; }
            }

            public int formID
            {
                get { return _formID; }
            }

            public EquipperformanceType perfType
            {
                get { return _perfType; }
            }

            public CombatDynData dyn
            {
                get { return _dyn; }
            }

            public Equipattribute attr
            {
                get { return _attr; }
            }

            public Equipperformance perf
            {
                get { return _perf; }
            }

            public void SetWpon(int wponID, int formID)
            {
                // Weapon and form IDs are only stored for callers to read. Nothing else in the
                // unit uses them.
                _wponID = wponID;
                _formID = formID;
            }

            public void Reset(Equipui ui)
            {
                if (attr != null) _dyn.Reset(ui, attr);
            }

            public override string ToString()
            {
                return string.Format("\n\t(type={0},attr={1},perf={2},dyn={3})\n", formType,
                    attr.id, perf.id, dyn);
            }
        }
    }

}
