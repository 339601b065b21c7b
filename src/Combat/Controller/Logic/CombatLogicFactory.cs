/*
 * Maps numeric logic IDs from weapon data onto weapon-behaviour objects. SelectFirst builds the
 * main firing logic for a weapon. SelectAppend builds an add-on for an already built main logic,
 * passing along the form unit, player and message notifier. Both methods cast the integer straight
 * to an enum and switch on it, so an ID with no matching case falls through to a default instead
 * of failing. Every call creates a new instance, and neither method returns null because every
 * branch, the default included, assigns an object.
 */
namespace Combat.Controller.Logic
{
    /// <summary>
    /// 武器逻辑工厂类
    /// </summary>
    public class CombatLogicFactory
    {
        /// <summary>
        /// 根据逻辑ID来选择武器逻辑
        /// </summary>
        public static CombatGunLogicBasic SelectFirst(int logicID)
        {
            // Starts null but is overwritten on every path below, default included, so callers
            // never receive null from this method.
            CombatGunLogicBasic logic = null;

            // Casting an int to an enum never throws in C#, so IDs outside the enum arrive here as
            // unnamed values and land in the default case. For example, logicID 9999 yields a
            // SubmachineGunLogicFirst.
            switch ((Combat.Enum.LogicType)logicID)
            {
                //冲锋枪
                case Combat.Enum.LogicType.SubmachineGun:
                //突击步枪
                case Combat.Enum.LogicType.Rifle:
                //机枪
                case Combat.Enum.LogicType.MachineGun:
                    {
                        // Three weapon types share this one logic class.
                        logic = new SubmachineGunLogicFirst();
                    }
                    break;
                //加特林机枪
                case Combat.Enum.LogicType.GatlingMachineGun:
                    {
                        logic = new GatlingMachineGunLogicFirst();
                    }
                    break;
                //狙击步枪
                case Combat.Enum.LogicType.Snipe:
                    {
                        logic = new SniperLogicFirst();
                    }
                    break;
                // SuperSniper and SniperMirror each get their own logic class, separate from the
                // plain Snipe case above.
                case Combat.Enum.LogicType.SuperSniper:
                    {
                        logic = new SuperSniperLogicFirst();
                    }
                    break;
                case Combat.Enum.LogicType.SniperMirror:
                    {
                        logic = new SniperMirrorLogicFirst();
                    }
                    break;
                //近战武器
                case Combat.Enum.LogicType.Knife:
                    {
                        logic = new MeleeLogicFirst();
                    }
                    break;
                    //变形拳

                case Combat.Enum.LogicType.MeleeDeformation:
                    {
                        // The deformation fist has its own class, derived from MeleeLogicFirst,
                        // which is the class the Knife case builds.
                        logic =
                            new MeleeDeformationLogicFirst();
                    }
                    break;
                //霰弹枪
                case Combat.Enum.LogicType.Shotgun:
                    {
                        logic = new ShotGunLogicFirst();
                    }
                    break;
                //双管霰弹
                case Combat.Enum.LogicType.ShotgunDouble:
                    {
                        logic = new ShotGunDoubleLogicFirst();
                    }
                    break;
                //手枪
                case Combat.Enum.LogicType.Pistol:
                    {
                        logic = new PistolLogicFirst();
                    }
                    break;
                //投掷物
                case Combat.Enum.LogicType.Throw:
                    {
                        // Throw maps to GrenadeLogicFirst, the hold-and-release thrown grenade,
                        // while GrenadeGun further down maps to the launcher logic.
                        logic = new GrenadeLogicFirst();
                    }
                    break;
                //C4
                case Combat.Enum.LogicType.C4:
                    {
                        logic = new C4LogicFirst();
                    }
                    break;
                //镜像炸弹
                case Combat.Enum.LogicType.MirrorGun:
                    {
                        logic = new MirrorGunLogicFirst();
                    }
                    break;
                //狙击
                case Combat.Enum.LogicType.SniperCombo:
                    {
                        logic = new SniperComboLogicFirst();
                    }
                    break;
                //导弹发射架
                case Combat.Enum.LogicType.MissileGun:
                    {
                        logic = new MissileGunLogicFirst();
                    }
                    break;
                // 榴弹发射器
                case Combat.Enum.LogicType.GrenadeGun:
                    {
                        logic = new GrenadeGunLogicFirst();
                    }
                    break;
                case Combat.Enum.LogicType.MeleeStoragePower:
                case Combat.Enum.LogicType.MeleeStoragePowerLoop:
                    {
                        // Both the one-shot and loop variants of stored-power melee build the same
                        // class, so this factory does not tell them apart.
                        logic = new MeleeStoragePowerLogicFirst();
                    }
                    break;
                case Combat.Enum.LogicType.DragonGun:
                    {
                        logic = new DragonGunLogicFirst();
                    }
                    break;
                case Combat.Enum.LogicType.SunchaSubmachineGun:
                    {
                        logic = new SunchaSubmachineGunLogicFirst();
                    }
                    break;
                case Combat.Enum.LogicType.SlingShot:
                    {
                        logic = new SlingShotLogicFirst();
                    }
                    break;
                default:
                    {
                        // Unlisted IDs get the submachine-gun logic, the same class the first
                        // three cases use. The dragon gun, gatling, grenade launcher and thrown
                        // grenade classes in this program all derive from it.
                        logic = new SubmachineGunLogicFirst();
                    }
                    break;
            }
            return logic;
        }

        /// <summary>
        /// 选择附加的武器逻辑
        /// </summary>
        public static Append.CombatGunAppendBase SelectAppend(int logicId, CombatGunLogicBasic logic, Data.CombatForm.CombatFormUnit unit, Data.CombatPlayer player, EventNotifyBase<ushort> notify)
        {
            // Same pattern as SelectFirst but keyed on AppendLogicType, with logicId cast without
            // any range check.
            Append.CombatGunAppendBase append = null;
            switch ((Combat.Enum.AppendLogicType)logicId)
            {
                case Combat.Enum.AppendLogicType.SpecialAtk:
                    {
                        // Every branch passes the same four arguments in the same order: the main
                        // logic, the form unit, the player and the notifier.
                        append = new Append.CombatGunAppend(logic, unit, player, notify);
                    }
                    break;
                case Combat.Enum.AppendLogicType.OpenMirror:
                    {
                        append = new CombatAppendMirrorLogic(logic, unit, player, notify);
                    }
                    break;
                case Combat.Enum.AppendLogicType.Animation:
                    {
                        append = new CombatAppendAnim(logic, unit, player, notify);
                    }
                    break;
                case Combat.Enum.AppendLogicType.AnimationMode:
                    {
                        append = new CombatAppendAnimMode(logic, unit, player, notify);
                    }
                    break;
                case Combat.Enum.AppendLogicType.UnAimAwp:
                    {
                        append = new CombatAppendUnAimAwp(logic, unit, player, notify);
                    }
                    break;
                case Combat.Enum.AppendLogicType.ChangeAtk:
                    {
                        append = new CombatAppendChangeAtk(logic, unit, player, notify);
                    }
                    break;
                case Combat.Enum.AppendLogicType.SniperCombo:
                    {
                        append = new CombatAppendSniperComboLogic(logic, unit, player, notify);
                    }
                    break;
                case Combat.Enum.AppendLogicType.FlashFire:
                    {
                        append = new CombatAppendFlashBang(logic, unit, player, notify);
                    }
                    break;
                case Combat.Enum.AppendLogicType.Missile:
                    {
                        append = new CombatAppendInfMissile(logic, unit, player, notify);
                    }
                    break;
                case Combat.Enum.AppendLogicType.StoragePower:
                    {
                        append = new Append.CombatAppendMeleeStoragePower(logic, unit, player, notify);
                    }
                    break;
                case Combat.Enum.AppendLogicType.Stungun:
                    {
                        append = new Append.CombatAppendStungun(logic, unit, player, notify);
                    }
                    break;
                case Combat.Enum.AppendLogicType.BowvsAtk:
                    {
                        append = new CombatAppendBowvs(logic, unit, player, notify);
                    }
                    break;
                default:
                    {
                        // The default repeats the SpecialAtk choice, so an unknown append ID
                        // behaves exactly like SpecialAtk.
                        append = new Append.CombatGunAppend(logic, unit, player, notify);
                    }
                    break;
            }
            return append;
        }
    }
}
