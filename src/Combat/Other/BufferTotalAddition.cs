/*
 * Keeps a running total of stat bonuses from equipped items and applies it to weapon data.
 * AddProperty turns one item parameter into a BufferAddition entry, and RemoveProperty drops one
 * entry by item id. Both then call Caculate, which sums every entry into _add and shifts the
 * multiplier fields by one so they read as factors. The Add property hands out that total,
 * building a neutral one with every multiplier at 1 when none exists, as after Clear.
 * AdditionByType reads the total to rewrite a weapon's damage and ammunition fields in place.
 */
using Combat.Enum;
using UnityEngine;
using System.Collections.Generic;

namespace Combat.Other
{
    public class BufferTotalAddition
    {
        private static BufferTotalAddition _instance;

        /// <summary>
        /// Current total. It is null until first read through Add or after Clear, and Caculate
        /// replaces it with a new object on each run.
        /// </summary>
        private BufferAddition _add;
        public BufferAddition Add
        {
            get
            {
                // A fresh total gets its neutral multipliers from Init, which matches what
                // Caculate yields for an empty list.
                if (_add == null)
                {
                    _add = new BufferAddition();
                    Init();
                }
                return _add;
            }
        }

        public static BufferTotalAddition Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new BufferTotalAddition();
                }
                return _instance;
            }
        }

        /// <summary>
        /// One entry per AddProperty call; an item added twice has two entries.
        /// </summary>
        private List<BufferAddition> _list = new List<BufferAddition>();
        
        /// <summary>
        /// Sets the twelve multiplier fields to 1, the same twelve that Caculate shifts by one. It
        /// writes into _add, so _add must already exist, which the Add getter ensures before
        /// calling it.
        /// </summary>
        public void Init()
        {
            _add.UavHp = 1;
            _add.PlayerSpeedFast = 1;
            _add.PlayerSpeedSlow = 1;
            _add.UavSpeedFast = 1;
            _add.UavSpeedSlow = 1;
            _add.PlayerFireSpeed = 1;
            _add.UavDamage = 1;
            _add.UavRange = 1;
            _add.PlayerHpPer = 1;
            _add.DamageHead = 1;
            _add.SkillCd = 1;
            _add.DamageAllGun = 1;
        }

        /// <summary>
        /// Builds the entry from the item's type and num. Ratio types are stored per mille and
        /// become factors after Caculate adds 1: num 150 on UavDamage gives 0.15 and a factor of
        /// 1.15. An unknown id logs an error and changes nothing, while a type with no case below
        /// still adds an entry that carries only the id.
        /// </summary>
        public void AddProperty(int propertyId)//装备物品
        {
            BufferAddition add = new BufferAddition();
            Itemparameter it = VirtualData.Inst.itemp.GetDataByID(propertyId);
            if (it == null)
            {
                Debug.LogError("未找到该属性//");
                return;
            }
            add.Id = propertyId;

            // Each case writes a single field, so one item contributes to exactly one stat.
            switch ((ItemType)it.type)
            {
                case ItemType.UavMaxHpPer:
                    {
                        add.UavHp = it.num * 0.001f;
                        break;
                    }
                case ItemType.UavDamage:
                    {
                        add.UavDamage = it.num * 0.001f;
                        break;
                    }
                case ItemType.UavRange:
                    {
                        add.UavRange = it.num * 0.001f;
                        break;
                    }
                case ItemType.UavSpeedFast:
                    {
                        add.UavSpeedFast = 0.001f * it.num;
                        break;
                    }
                case ItemType.UavSpeedSlow:
                    {
                        // Stored negative so the resulting factor falls: num 200 gives -0.2 and a
                        // factor of 0.8.
                        add.UavSpeedSlow = -0.001f * it.num;
                        break;
                    }
                case ItemType.PlayerMaxHp:
                    {
                        // A flat amount scaled by 0.1 and not shifted by Caculate: num 500 adds
                        // 50.
                        add.PlayerHp = it.num * 0.1f;
                        break;
                    }
                case ItemType.PlayerMaxHpPer:
                    {
                        add.PlayerHpPer = it.num * 0.001f;
                        break;
                    }
                case ItemType.PlayerDamage:
                    {
                        // This and the whole-number bonuses below are copied unscaled and summed
                        // as flat additions.
                        add.PlayerDamage = it.num;
                        break;
                    }
                case ItemType.PlayerSpeedFastPer:
                    {
                        add.PlayerSpeedFast = 0.001f * it.num;
                        break;
                    }
                case ItemType.PlayerSpeedSlowPer:
                    {
                        add.PlayerSpeedSlow = -0.001f * it.num;
                        break;
                    }
                case ItemType.FireSpeedPer:
                    {
                        // Negated like the slow-speed case, so num 100 gives a factor of 0.9.
                        add.PlayerFireSpeed = -it.num * 0.001f;
                        break;
                    }
                case ItemType.BulletRifle:
                    {
                        add.BulletRifle = it.num;
                        break;
                    }
                case ItemType.BulletMachineGun:
                    {
                        add.BulletMachineGun = it.num;
                        break;
                    }
                case ItemType.BulletPistol:
                    {
                        add.BulletPistol = it.num;
                        break;
                    }
                case ItemType.BulletSniper:
                    {
                        add.BulletSniper = it.num;
                        break;
                    }
                case ItemType.BulletThrow:
                    {
                        add.BulletThrow = it.num;
                        break;
                    }
                case ItemType.DamageRifle:
                    {
                        add.DamageRifle = it.num;
                        break;
                    }
                case ItemType.DamageMachineGun:
                    {
                        add.DamageMachineGun = it.num;
                        break;
                    }
                case ItemType.DamagePistol:
                    {
                        add.DamagePistol = it.num;
                        break;
                    }
                case ItemType.DamageSniper:
                    {
                        add.DamageSniper = it.num;
                        break;
                    }
                case ItemType.DamageHead:
                    {
                        add.DamageHead = it.num * 0.001f;
                        break;
                    }
            
                case ItemType.SkillCd:
                    {
                        // Also negated: num 250 yields a factor of 0.75.
                        add.SkillCd = -it.num * 0.001f;
                        break;
                    }
                
                case ItemType.MaxBulletRifle:
                    {
                        add.MaxBulletRifle = it.num;
                        break;
                    }
                case ItemType.MaxBulletSniper:
                    {
                        add.MaxBulletSniper = it.num;
                        break;
                    }
                case ItemType.MaxBulletMG:
                    {
                        add.MaxBulletMG = it.num;
                        break;
                    }
                case ItemType.MaxBulletPistol:
                    {
                        add.MaxBulletPistol = it.num;
                        break;
                    }
                case ItemType.MaxBulletSMG:
                    {
                        add.MaxBulletSMG = it.num;
                        break;
                    }
                case ItemType.MaxBulletShotGun:
                    {
                        add.MaxBulletShotGun = it.num;
                        break;
                    }
                case ItemType.MaxBulletGrenade:
                    {
                        add.MaxBulletGrenade = it.num;
                        break;
                    }
                case ItemType.MaxBulletAllGuns:
                    {
                        add.MaxBulletAllGuns = it.num;
                        break;
                    }
                case ItemType.BulletClipRifle:        //突击枪额外弹药数
                    {
                        add.BulletClipRifle = it.num;
                        break;
                    }
                case ItemType.BulletClipSniper:        //狙击枪额外弹药数
                    {
                        add.BulletClipSniper = it.num;
                        break;
                    }
                case ItemType.BulletClipMG:        //轻机枪额外弹药数
                    {
                        add.BulletClipMG = it.num;
                        break;
                    }
                case ItemType.BulletClipPistol:        //手枪额外弹药数
                    {
                        add.BulletClipPistol = it.num;
                        break;
                    }
                case ItemType.BulletClipSMG:        //冲锋枪额外弹药数
                    {
                        add.BulletClipSMG = it.num;
                        break;
                    }
                case ItemType.BulletClipShotGun:        //霰弹枪额外弹药数
                    {
                        add.BulletClipShotGun = it.num;
                        break;
                    }
                case ItemType.BulletClipGrenade:        //榴弹枪额外弹药数
                    {
                        add.BulletClipGrenade = it.num;
                        break;
                    }
                case ItemType.BulletClipAll:        //全部枪支额外弹药数
                    {
                        add.BulletClipAll = it.num;
                        break;
                    }
                case ItemType.BulletClipSelf:       //玩家自身弹药
                    {
                        add.BulletClipSelf = it.num;
                        break;
                    }
                case ItemType.DamageAllGun:       //自己枪伤加成
                    {
                        add.DamageAllGun = it.num * 0.001f;
                        break;
                    }
            }

            // The entry is stored even when no case matched, so a later RemoveProperty for this id
            // still finds it.
            _list.Add(add);

            // Recomputes the whole total from the list rather than adding only this entry.
            Caculate();
        }

        /// <summary>
        /// Removes only the first entry with this id, so an item added twice needs two calls. The
        /// total is recomputed even when no entry matched.
        /// </summary>
        public void RemoveProperty(int propertyId)
        {
            int count = _list.Count;
            for (int i = 0; i < count; i++)
            {
                BufferAddition add = _list[i];
                if (add != null && add.Id == propertyId)
                {
                    _list.RemoveAt(i);
                    break;
                }
            }
            Caculate();
        }

        /// <summary>
        /// Drops the total rather than resetting it, so the next read of Add rebuilds the neutral
        /// multipliers through Init.
        /// </summary>
        public void Clear()
        {
            _add = null;
            _list.Clear();
        }

        /// <summary>
        /// Starts from a new BufferAddition and adds each entry into it. Because operator + changes
        /// and returns its left operand, keeping the total on the left leaves the stored entries
        /// untouched.
        /// </summary>
        private void Caculate()
        {
            int count = _list.Count;
            _add = new BufferAddition();
            for (var index = 0; index < count; index++)
            {
                var add = _list[index];
                if (add != null)
                {
                    _add = _add + add;
                }
            }

            // Turns summed ratios into factors: no entries gives 1, and entries of 0.1 and 0.05
            // give 1.15.
            _add.UavHp += 1;
            _add.UavDamage += 1;
            _add.UavRange += 1;
            _add.UavSpeedFast += 1;
            _add.UavSpeedSlow += 1;
            _add.PlayerSpeedFast += 1;
            _add.PlayerSpeedSlow += 1;
            // Floor for the slow-speed factor. Example: two entries of num 500 sum to -1.0, which
            // gives 0 and is raised to 0.2.
            _add.PlayerSpeedSlow = Mathf.Max(0.2f, _add.PlayerSpeedSlow);
            _add.PlayerFireSpeed += 1;
            _add.DamageHead += 1;
            _add.SkillCd += 1;
            _add.PlayerHpPer += 1;
            _add.DamageAllGun += 1;
        }

        /// <summary>
        /// Holds either one item's contribution or, in _add, the combined total; in the total the
        /// multiplier fields hold factors and the flat fields hold raw sums.
        /// </summary>
        public class BufferAddition
        {
            public int Id;
            public float UavHp;
            public float UavDamage;
            public float UavRange;
            public float UavSpeedFast;
            public float UavSpeedSlow;
            public float UavSkillCd;
            public float PlayerHp;
            public float PlayerHpPer;
            public float PlayerDamage;
            public float PlayerFireSpeed;
            public float PlayerSpeedFast;
            public float PlayerSpeedSlow;
            /// <summary>
            /// Flat counts like this are summed as they are and never shifted by one.
            /// </summary>
            public int BulletRifle;
            public int BulletMachineGun;
            public int BulletPistol;
            public int BulletSniper;
            public int BulletThrow;
            public float BulletThrowRange;
            public float DamageRifle;
            public float DamageMachineGun;
            public float DamagePistol;
            public float DamageSniper;
            public float DamageThrow;
            public float DamageHead;


            /// <summary>
            /// Factor applied to every gun type's damage in AdditionByType.
            /// </summary>
            public float DamageAllGun;
            //==============================================子弹数量
            public int MaxBulletRifle;             //突击枪弹药数量
            public int MaxBulletSniper;            //狙击枪          
            public int MaxBulletMG;                //轻机枪
            public int MaxBulletPistol;            //手枪
            public int MaxBulletSMG;               //冲锋枪
            public int MaxBulletShotGun;           //霰弹枪
            public int MaxBulletGrenade;           //榴弹枪
            public int MaxBulletAllGuns;           //全部枪支的增加数量
            public int BulletClipRifle;            //突击枪弹药数量
            public int BulletClipSniper;           //狙击枪
            public int BulletClipMG;               //轻机枪
            public int BulletClipPistol;           //手枪
            public int BulletClipSMG;              //冲锋枪
            public int BulletClipShotGun;          //霰弹枪
            public int BulletClipGrenade;          //榴弹枪
            public int BulletClipAll;              //全部枪支额外弹药
            public int BulletClipSelf;             //玩家自己弹药

            //==========================================技能cd
            public float SkillCd;



            /// <summary>
            /// Adds every field of b except Id into a and returns a itself, not a copy, so the
            /// expression a + b changes a.
            /// </summary>
            public static BufferAddition operator +(BufferAddition a, BufferAddition b)
            {
                a.UavHp += b.UavHp;
                a.UavDamage += b.UavDamage;
                a.UavRange += b.UavRange;
                a.UavSpeedFast += b.UavSpeedFast;
                a.UavSpeedSlow += b.UavSpeedSlow;
                a.UavSkillCd += b.UavSkillCd;
                a.PlayerHp += b.PlayerHp;
                a.PlayerDamage += b.PlayerDamage;
                a.PlayerFireSpeed += b.PlayerFireSpeed;
                a.PlayerSpeedFast += b.PlayerSpeedFast;
                a.PlayerSpeedSlow += b.PlayerSpeedSlow;
                a.BulletRifle += b.BulletRifle;
                a.BulletMachineGun += b.BulletMachineGun;
                a.BulletPistol += b.BulletPistol;
                a.BulletSniper += b.BulletSniper;
                a.BulletThrow += b.BulletThrow;
                a.BulletThrowRange += b.BulletThrowRange;
                a.DamageRifle += b.DamageRifle;
                a.DamageMachineGun += b.DamageMachineGun;
                a.DamagePistol += b.DamagePistol;
                a.DamageSniper += b.DamageSniper;
                a.DamageThrow += b.DamageThrow;
                a.DamageHead += b.DamageHead;


                a.DamageAllGun += b.DamageAllGun;
                a.MaxBulletRifle += b.MaxBulletRifle;
                a.MaxBulletSniper += b.MaxBulletSniper;
                a.MaxBulletMG += b.MaxBulletMG;
                a.MaxBulletPistol += b.MaxBulletPistol;
                a.MaxBulletSMG += b.MaxBulletSMG;
                a.MaxBulletShotGun += b.MaxBulletShotGun;
                a.MaxBulletGrenade += b.MaxBulletGrenade;
                a.MaxBulletAllGuns += b.MaxBulletAllGuns;
                a.BulletClipRifle += b.BulletClipRifle;
                a.BulletClipSniper += b.BulletClipSniper;
                a.BulletClipMG += b.BulletClipMG;
                a.BulletClipPistol += b.BulletClipPistol;
                a.BulletClipSMG += b.BulletClipSMG;
                a.BulletClipShotGun += b.BulletClipShotGun;
                a.BulletClipGrenade += b.BulletClipGrenade;
                a.BulletClipAll += b.BulletClipAll;
                a.BulletClipSelf += b.BulletClipSelf;
                a.SkillCd += b.SkillCd;
                a.PlayerHpPer += b.PlayerHpPer;
                return a;
            }
        }

        /// <summary>
        /// Rewrites the boxed values in data, indexed by EquipField, for the weapon subclass of ui.
        /// Each value read with an (int) cast must be a boxed int, or the unboxing throws
        /// InvalidCastException. Types with no case are left unchanged, and the returned value
        /// stays at its initial 0.
        /// </summary>
        public int AdditionByType(Equipui ui, ref object[] data)
        {
            WponType type = (WponType)ui.subclass;
            int subBullets = 0;
            int singlebullet = 0;
            switch (type)
            {
                case WponType.RifleGun:      //突击枪的每一发子弹数量
                    // Damage is (base + rifle bonus) * DamageAllGun, truncated: a base of 30 with
                    // bonus 5 and factor 1.1 gives 38.
                    data[(int)EquipField.Demage] = (int)(((int)data[(int)EquipField.Demage] + Add.DamageRifle) * Add.DamageAllGun);        ////更改伤害 

                    // Number of magazines held, by integer division: 90 rounds with a 30-round
                    // magazine gives 3, and 100 also gives 3. A magazine size of 0 counts as 1.
                    singlebullet = (int)data[(int)EquipField.SingleBulletCount] == 0 ? 1 : ((int)data[(int)EquipField.BulletCount] / (int)data[(int)EquipField.SingleBulletCount]);

                    // The magazine grows first so that the reserve below is computed from the new
                    // size.
                    data[(int)EquipField.SingleBulletCount] = (int)data[(int)EquipField.SingleBulletCount] + Add.BulletClipRifle + Add.BulletClipAll;
                    // Reserve = new magazine size * (magazines + extra magazines): a 35-round
                    // magazine, 3 magazines and MaxBulletRifle 1 give 140.
                    data[(int)EquipField.BulletCount] = (int)data[(int)EquipField.SingleBulletCount] * (singlebullet + Add.MaxBulletRifle + Add.MaxBulletAllGuns);
                    // Added after the reserve is computed, so this bonus enlarges the magazine
                    // without multiplying into BulletCount: BulletRifle 2 turns 35 into 37 while
                    // the reserve stays 140.
                    data[(int)EquipField.SingleBulletCount] = (int)data[(int)EquipField.SingleBulletCount] + Add.BulletRifle;
                    // BulletMaxCount copies the reserve just computed.
                    data[(int)EquipField.BulletMaxCount] = data[(int)EquipField.BulletCount];
                    break;
                case WponType.SnipeGun:     //狙击枪
                    data[(int)EquipField.Demage] = (int)(((int)data[(int)EquipField.Demage] + Add.DamageSniper) * Add.DamageAllGun);           ///更改伤害
                    singlebullet = (int)data[(int)EquipField.SingleBulletCount] == 0 ? 1 : ((int)data[(int)EquipField.BulletCount] / (int)data[(int)EquipField.SingleBulletCount]);
                    data[(int)EquipField.SingleBulletCount] = (int)data[(int)EquipField.SingleBulletCount] + Add.BulletClipSniper + Add.BulletClipAll;
                    data[(int)EquipField.BulletCount] = (int)data[(int)EquipField.SingleBulletCount] * (singlebullet + Add.MaxBulletSniper + Add.MaxBulletAllGuns);
                    data[(int)EquipField.SingleBulletCount] = (int)data[(int)EquipField.SingleBulletCount] + Add.BulletSniper;
                    data[(int)EquipField.BulletMaxCount] = data[(int)EquipField.BulletCount];
                    break;
                case WponType.MachineGun:     //轻机枪
                // Gatling shares the machine-gun bonuses.
                case WponType.Gatling:      //加特林
                    data[(int)EquipField.Demage] = (int)(((int)data[(int)EquipField.Demage] + Add.DamageMachineGun) * Add.DamageAllGun);       ////更改伤害 
                    singlebullet = (int)data[(int)EquipField.SingleBulletCount] == 0 ? 1 : ((int)data[(int)EquipField.BulletCount] / (int)data[(int)EquipField.SingleBulletCount]);
                    data[(int)EquipField.SingleBulletCount] = (int)data[(int)EquipField.SingleBulletCount] + Add.BulletClipMG + Add.BulletClipAll;
                    data[(int)EquipField.BulletCount] = (int)data[(int)EquipField.SingleBulletCount] * (singlebullet + Add.MaxBulletMG + Add.MaxBulletAllGuns);
                    data[(int)EquipField.SingleBulletCount] = (int)data[(int)EquipField.SingleBulletCount] + Add.BulletMachineGun;
                    data[(int)EquipField.BulletMaxCount] = data[(int)EquipField.BulletCount];
                    break;
                case WponType.PistolGun:       //手枪
                // Suncha shares the pistol bonuses.
                case WponType.Suncha:     //cg无声手枪
                    data[(int)EquipField.Demage] = (int)(((int)data[(int)EquipField.Demage] + Add.DamagePistol) * Add.DamageAllGun);      ////更改伤害 
                    singlebullet = (int)data[(int)EquipField.SingleBulletCount] == 0 ? 1 : ((int)data[(int)EquipField.BulletCount] / (int)data[(int)EquipField.SingleBulletCount]);
                    data[(int)EquipField.SingleBulletCount] = (int)data[(int)EquipField.SingleBulletCount] + Add.BulletClipPistol + Add.BulletClipAll;
                    data[(int)EquipField.BulletCount] = (int)data[(int)EquipField.SingleBulletCount] * (singlebullet + Add.MaxBulletPistol + Add.MaxBulletAllGuns);
                    data[(int)EquipField.SingleBulletCount] = (int)data[(int)EquipField.SingleBulletCount] + Add.BulletPistol;
                    data[(int)EquipField.BulletMaxCount] = data[(int)EquipField.BulletCount];
                    break;
                case WponType.GrenadeGun:      //榴弹发射器
                    // Grenade, shotgun and submachine gun get only the all-gun damage factor, and
                    // they have no flat magazine bonus after the reserve step.
                    data[(int)EquipField.Demage] = (int)(((int)data[(int)EquipField.Demage]) * Add.DamageAllGun);      ////更改伤害  
                    singlebullet = (int)data[(int)EquipField.SingleBulletCount] == 0 ? 1 : ((int)data[(int)EquipField.BulletCount] / (int)data[(int)EquipField.SingleBulletCount]);
                    data[(int)EquipField.SingleBulletCount] = (int)data[(int)EquipField.SingleBulletCount] + Add.BulletClipGrenade + Add.BulletClipAll;
                    data[(int)EquipField.BulletCount] = (int)data[(int)EquipField.SingleBulletCount] * (singlebullet + Add.MaxBulletGrenade + Add.MaxBulletAllGuns);
                    data[(int)EquipField.BulletMaxCount] = data[(int)EquipField.BulletCount];
                    break;
                case WponType.ShotGun:      //霰弹枪
                    data[(int)EquipField.Demage] = (int)(((int)data[(int)EquipField.Demage]) * Add.DamageAllGun);      ////更改伤害 
                    singlebullet = (int)data[(int)EquipField.SingleBulletCount] == 0 ? 1 : ((int)data[(int)EquipField.BulletCount] / (int)data[(int)EquipField.SingleBulletCount]);
                    data[(int)EquipField.SingleBulletCount] = (int)data[(int)EquipField.SingleBulletCount] + Add.BulletClipShotGun + Add.BulletClipAll;
                    data[(int)EquipField.BulletCount] = (int)data[(int)EquipField.SingleBulletCount] * (singlebullet + Add.MaxBulletShotGun + Add.MaxBulletAllGuns);
                    data[(int)EquipField.BulletMaxCount] = data[(int)EquipField.BulletCount];
                    break;
                case WponType.SubmachineGun:      //冲锋枪
                    data[(int)EquipField.Demage] = (int)(((int)data[(int)EquipField.Demage]) * Add.DamageAllGun);      ////更改伤害  
                    singlebullet = (int)data[(int)EquipField.SingleBulletCount] == 0 ? 1 : ((int)data[(int)EquipField.BulletCount] / (int)data[(int)EquipField.SingleBulletCount]);
                    data[(int)EquipField.SingleBulletCount] = (int)data[(int)EquipField.SingleBulletCount] + Add.BulletClipSMG + Add.BulletClipAll;
                    data[(int)EquipField.BulletCount] = (int)data[(int)EquipField.SingleBulletCount] * (singlebullet + Add.MaxBulletSMG + Add.MaxBulletAllGuns);
                    data[(int)EquipField.BulletMaxCount] = data[(int)EquipField.BulletCount];
                    break;
            }
            return subBullets;
        }
    }
}
