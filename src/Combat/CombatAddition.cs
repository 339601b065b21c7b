/*
 * Gathers stat bonuses from equipped gear, suit pieces, the human skin, timed fight items and the
 * carried UAV, and applies them to the local player's combat data and to shared fields on
 * CombatTool. Most paths look up special-attribute ids through EquipTool and feed each one into
 * the private SetSpecialItmeParameter(id, ref addition), which accumulates into a single Addition
 * instance passed by reference. SetSpecialItmeParameterToPlayer is the main entry point: it builds
 * the gear addition, layers timed, skin and UAV bonuses on top in that order, then writes the
 * totals into FightPlayerData. The remaining public methods adjust object[] stat rows in place or
 * broadcast per-weapon head-hit values.
 */
using System;
using System.Collections.Generic;
using Combat.Enum;
using Combat.Data;
using Fighting;
using Combat.UAV;

namespace Combat{
    public class CombatAddition{
        
        /// <summary>
        /// Mutable bonus accumulator. upDamage and upSpeed start at 1 because they are used as
        /// multipliers, the two Inf fields start at 0 because they hold fractions later offset by
        /// 1, and the remaining fields are flat amounts added to player stats.
        /// </summary>
        public class Addition{

            /// <summary>
            /// 党持有血量提升
            /// </summary>
            public float upHp;

            /// <summary>
            /// 单次血量增量
            /// </summary>
            public int upHpOnce;

            /// <summary>
            ///党身体防御提升
            /// </summary>
            public int upBodyDef;
            /// <summary>
            ///党头部防御提升
            /// </summary>
            public int upHeadDef;
            /// <summary>
            ///党爆炸损伤防御提升
            /// </summary>
            public int upBombDef;

            /// <summary>
            ///提升对人伤害
            /// </summary>
            public float upInfHumanDamage = 0;
            /// <summary>
            ///提升对人防御
            /// </summary>
            public float upInfHumanDef = 0;
            /// <summary>
            ///提升攻击
            /// </summary>
            public float upDamage = 1;
            /// <summary>
            ///提升移动速度
            /// </summary>
            public float upSpeed = 1;



            /// <summary>
            /// Reports only the HP and defense fields; the multipliers and Inf fractions are not
            /// included in the text.
            /// </summary>
            public override string ToString(){
                return string.Format("[CombatAddition Addition upHp={0},upHpOnce={1}, upBodyDef={2}, upHeadDef={3}, upBombDef={4}"
                    , upHp,upHpOnce, upBodyDef, upHeadDef, upBombDef);

            }

            /// <summary>
            /// Mutates and returns the left operand rather than creating a new Addition, so
            /// "addition += uav" changes the caller's instance. upHp and upDamage are not combined
            /// here; the UAV's own HP and damage factors are stored separately in CombatTool.uavAdd
            /// by the caller.
            /// </summary>
            public static Addition operator +(Addition a, UAVAddition b){
                a.upHpOnce += b.upHpOnce;
                a.upBodyDef += b.upBodyDef;
                a.upHeadDef += b.upHeadDef;
                a.upBombDef += b.upBombDef;
                a.upSpeed += b.upSpeed;
                a.upInfHumanDamage += b.upInfHumanDamage;
                a.upInfHumanDef += b.upInfHumanDef;

                return a;
            }
        }
        /// <summary>
        /// 装备 配件加成 整个装备加成（冲锋枪这种手枪）
        /// </summary>
        /// <param name="formID"></param>
        public static void EquipAttrAdd(int formID){
            // A fresh Addition is used here, so only this form's attributes count. Only the Inf
            // fractions are read afterwards; other fields it collects are discarded.
            Addition addition = new Addition();
            Equipform equipform = EquipTool.GetEquipformDataByID(formID);//获取装备
            if (equipform != null)
            {
                // Only the first attribute id of the form is consulted.
                Equipattribute equipattribute = EquipTool.GetEquipattributeDataByID(equipform.attributeid[0]);
                if (equipattribute.specialatt != null)
                {
                    for (int i = 0, iMax = equipattribute.specialatt.Length; i < iMax; i++)
                    {
                        SetSpecialItmeParameter(equipattribute.specialatt[i], ref addition);
                    }
                }
            }
            // Fractions are turned into multipliers by adding 1: an InfAddHurt item with num 5
            // gives 0.05, so DamageInfPro becomes 1.05. If the form is not found, both multipliers
            // reset to exactly 1.
            CombatTool.firstAddition.DamageInfPro = addition.upInfHumanDamage + 1;
            CombatTool.firstAddition.DefInfPro = addition.upInfHumanDef + 1;
        }
        /// <summary>
        /// Raises the count in slot 8 of the stat row for throwable weapons by the VIP grenade
        /// bonus; other weapon kinds and players without VIP data are left unchanged.
        /// </summary>
        public static void VIPEquipattribute(Equipui ui, ref object[] data)
        {
            Vipprivilege vipP = PlayerWponPackge.vipP;
            if (vipP != null)
            {
                WponSoft wponType = (WponSoft)ui.weaponsoft;
                switch (wponType)
                {
                    case WponSoft.Throw:
                        data[8] = (int)data[8] + vipP.vipgrenades;
                        break;
                    default:
                        break;
                }
            }
        }
        /// <summary>
        /// PVE伤害加成
        /// </summary>
        /// <param name="att"></param>
        /// <param name="data"></param>
        public static void PVEDamageAddition(Equipattribute att, ref object[] data)
        {
            // Each PVEHurt entry multiplies slot 2 again, so several entries compound: base 200
            // with one num 50 entry gives 200 * 1.5 = 300, and a second num 50 entry gives 450.
            if (att.specialatt != null)
            {
                for (int i = 0, iMax = att.specialatt.Length; i < iMax; i++)
                {

                    Itemparameter item = EquipTool.GetItemparameter(att.specialatt[i]);
                    if (item == null)
                    {
                        continue;
                    }
                    var t = (ItemType)item.type;
                    if (t == ItemType.PVEHurt)
                    {
                        // The boost applies only while in UAV mode and the room's game mode is not
                        // "Pvpuav"; otherwise PVEHurt entries are skipped.
                        if (PhotonTool.IsInUavMode() && PhotonTool.lastRoomData.gameMode != "Pvpuav")
                        {
                            ItemType type = (ItemType)item.type;
                            float result;
                            switch (type)
                            {
                                case ItemType.PVEHurt:
                                    result = (int)data[2];
                                    result *= (item.num * 0.01f + 1);
                                    // The product is truncated back to int because the row slot
                                    // holds an int.
                                    data[2] = (int)result;
                                    break;
                                default:
                                    continue;
                            }
                        }

                    }
                    else
                    {
                        continue;
                    }

                }
            }
        }


        /// <summary>
        /// For each HeadHurt special attribute on the form's first attribute set, broadcasts event
        /// 27 with the parameter id and its num. Nothing is returned or stored here.
        /// </summary>
        public static void AdditionEquipattribute(int formID){

            Equipform equipform = EquipTool.GetEquipformDataByID(formID);//获取装备
            if (equipform != null)
            {
                Equipattribute equipattribute = EquipTool.GetEquipattributeDataByID(equipform.attributeid[0]);
                if (equipattribute.specialatt != null)
                {
                    for (int i = 0, iMax = equipattribute.specialatt.Length; i < iMax; i++)
                    {

                        Itemparameter item = EquipTool.GetItemparameter(equipattribute.specialatt[i]);
                        if (item == null)
                        {
                            continue;
                        }
                        var t = (ItemType)item.type;
                        if (t == ItemType.HeadHurt)
                        {
                            EventNotify.Broadcastmsg<int, int>(27, equipattribute.specialatt[i], item.num);
                        }
                        else
                        {
                            continue;
                        }

                    }
                }
            }
        }

        /// <summary>
        /// 设置特殊的道具数值
        /// </summary>
        public static void SetSpecialItmeParameterToPlayer(ref List<int> packge)
        {
            // Looks up the local player by Photon id; playerData must exist because its fields are
            // written below.
            FightPlayerData playerData = CombatTool.playerCache.GetPlayer(PhotonNetwork.player.ID);

            // Order matters: timed items assign upDamage and upSpeed outright, so they override
            // any value set before; skin and UAV bonuses are added after that.
            Addition addition = SetSpecialItmeParameter();

            SetTimelinessItemParameter(ref addition);

            SkinAddtion(playerData, ref addition);

            // Slot 6 of the package list is read as the UAV's server id.
            UAVAddition uavAddition = SetUAVParameter(packge[6]);
			
            addition += uavAddition;
            // Defense and HP are raised additively on top of the player's current values, so
            // calling this twice stacks the bonuses.
            playerData.bodyDef += addition.upBodyDef;
            playerData.headDef += addition.upHeadDef;
            playerData.boomDef += addition.upBombDef;
            // The flat once-bonus and the truncated summed HP are applied to current and max HP
            // alike: upHpOnce 80 with upHp 100 adds 180 to both.
            playerData.curHp += addition.upHpOnce + (int)(addition.upHp);
            playerData.maxHp += addition.upHpOnce + (int)(addition.upHp);
            CombatTool.firstAddition.damagePro = addition.upDamage;
            CombatTool.firstAddition.defaultSpAdd = addition.upSpeed;
            // The UAV's HP and damage factors, plus its speed and weight factors, go to
            // CombatTool.uavAdd rather than being folded into the player's HP.
            CombatTool.uavAdd.upDamage = uavAddition.upDamage;
            CombatTool.uavAdd.upSpeed = uavAddition.upSpeed;
            CombatTool.uavAdd.upHp = uavAddition.upHp;
            CombatTool.uavAdd.upWeight = uavAddition.upWeight;
            CombatTool.uavAdd.upFspeed = uavAddition.upFspeed;
            // Called last so both calculations see the updated defense and HP values.
            CombatTool.CalculateMaxArmor(playerData);
            CombatTool.CalculateAC(playerData);
        }

		
        /// <summary>
        /// Adjusts a weapon stat row for suit bonuses and, for throwables, the VIP grenade bonus.
        /// </summary>
        public static void GetSuitGroup(ref object[] data, int suitId, int uiid){
            Dictionary<int, int> dict = new Dictionary<int, int>();
            Suit suitData = VirtualData.Inst.suit.GetDataByID(suitId);//根据ID获取套装数据
            Equipui currentui = EquipTool.GetEquipuiDataByID(uiid);
            if (suitData != null)
            {
              for (int i = 0; i < suitData.itemparameterid.Length; i++)
                {
                    Itemparameter itemp = VirtualData.Inst.itemp.GetDataByID(suitData.itemparameterid[i]);
                    if (itemp != null)
                    {
                        // Each ShootDamage suit entry on a gun or melee weapon adds slot 9 to slot
                        // 10 and copies the result to slot 8: with slot 9 = 30 and slot 10 = 60,
                        // two such entries leave slot 10 and slot 8 at 120.
                        if (currentui.weaponsoft == (int)WponSoft.Gun || currentui.weaponsoft == (int)WponSoft.Melee)
                        {
                            if (itemp.type == (int)ItemType.ShootDamage)
                            {
                                data[10] = (int)data[10] + (int)data[9];
                                data[8] = data[10];
                            }
                        }
                    }
                }
            }

            // This tail repeats the VIPEquipattribute logic, applied after the suit adjustment so
            // the grenade bonus lands on the final slot 8 value.
            WponSoft wponType = (WponSoft)currentui.weaponsoft;
            switch (wponType)
            {
                case WponSoft.Throw:
                    Vipprivilege vipP = PlayerWponPackge.vipP;
                    if (vipP != null)
                    {
                        data[8] = (int)data[8] + vipP.vipgrenades;
                    }
                    break;
                default:
                    break;
            }
        }

        #region other
        /// <summary>
        /// Resolves the human skin's character data for the player's team and adds each of its
        /// special attributes into the shared addition.
        /// </summary>
        private static void SkinAddtion(FightPlayerData player, ref Addition addition){
            int skinId = Data.PlayerWponPackge.skinHuman;
            Character c = SkinMgr.combatSkinCharacter.GetPlayerCharacterData(skinId, EInfType.HumanNormal, player.team);
            if (c != null)
            {
                if (c.specialatt != null)
                {
                    for (int i = 0, max = c.specialatt.Length; i < max; i++)
                    {
                        Itemparameter item = EquipTool.GetItemparameter(c.specialatt[i]);
                        if (item != null)
                        {
                            Combat.Enum.ItemType type = (ItemType)item.type;
                            int value = item.num;
                            // Items are passed by id, so the lookup is repeated inside
                            // SetSpecialItmeParameter; the local type and value are not used
                            // further.
                            SetSpecialItmeParameter(c.specialatt[i], ref addition);
                        }
                    }
                }

            }
        }



        /// <summary>
        /// 获得所有的装备的属性提升
        /// </summary>
        /// <returns></returns>
        public static Addition SetSpecialItmeParameter(){
            // Walks every package list, skips server ids with no equipment record, and sums the
            // special attributes of each container's Form1 primary attribute set.
            Addition addition = new Addition();

            Dictionary<int, List<int>> packgeDic = Data.PlayerWponPackge.GetPlayerWponPackge();
            Fighting.FightPlayerData playerData = CombatTool.playerCache.GetPlayer(PhotonNetwork.player.ID);
            //-----------------------------------武器-------------------------------
            foreach (List<int> packge in packgeDic.Values)
            {
                for (int i = 0, max = packge.Count; i < max; i++)
                {
                    int serverId = packge[i];
                    CSEquipData vEquipData = EquipTool.GetCSEquipDataByServerID(serverId);
                    if (vEquipData == null)
                    {
                        continue;
                    }
                    Equipcontainer equipcontainer =EquipTool.GetEquipcontainerDataByID( vEquipData.vXmlId);
                    if (equipcontainer != null)
                    {
                        Equipattribute equipattribute = EquipTool.GetEquipattributeByEquip(equipcontainer,
                           EquipformType.Form1, EquipperformanceType.Primary);
                        if (equipattribute != null && equipattribute.specialatt != null)
                        {
                            for (int j = 0, jMax = equipattribute.specialatt.Length; j < jMax; j++)
                            {
                                SetSpecialItmeParameter(equipattribute.specialatt[j], ref addition);
                            }
                        }
                    }
                }
            }

            return addition;
        }
        /// <summary>
        /// 设置道具数值
        /// </summary>
        /// <param name="id"></param>
        /// <param name="addition"></param>
        private static void SetSpecialItmeParameter(int id, ref Addition addition){
            // Id 0 marks an empty slot and contributes nothing.
            if (id == 0)
            {
                return;
            }
            Itemparameter item = EquipTool.GetItemparameter(id);
            ItemType type = (ItemType)item.type;
            switch (type)
            {
                case ItemType.BodyDef:
                    addition.upBodyDef += item.num;
                    break;
                case ItemType.HeadDef:
                    addition.upHeadDef += item.num;
                    break;
                case ItemType.BombDef:
                    addition.upBombDef += item.num;
                    break;
                // HpBag amounts are summed across all sources, while HpBagOnce keeps only the
                // largest single value: entries of 50 and 80 give 80, not 130.
                case ItemType.HpBag:
                    addition.upHp += item.num;
                    break;
                case ItemType.HpBagOnce:
                    if (addition.upHpOnce < item.num)
                    {
                        addition.upHpOnce = item.num;
                    }
                    break;
                // Inf values are percentages stored as fractions: num 5 adds 0.05.
                case ItemType.InfAddHurt:
                    addition.upInfHumanDamage += item.num * 0.01f;
                    break;
                case ItemType.InfAddDef:
                    addition.upInfHumanDef += item.num * 0.01f;
                    break;
                default:
                    break;

            }
        }

        /// <summary>
        /// 临时加成
        /// </summary>
        /// <param name="addition"></param>
        public static void SetTimelinessItemParameter(ref Addition addition){

            // Collects the XML ids of every owned FIGHTITEM entry; if the same id appears in
            // several entries it is processed once per entry.
            Dictionary<int, CSEquipData> equipDatas = ServerEquipData.Inst().ServerDataDic;
            List<int> existedTimelinessId = new List<int>();
            foreach (CSEquipData equipData in equipDatas.Values)
            {
                if (equipData.type == CUSTOMTYPE.FIGHTITEM)
                {
                    existedTimelinessId.Add(equipData.vXmlId);
                }
            }
            for (int i = 0, max = existedTimelinessId.Count; i < max; i++)
            {
                Item item = XmlsManager.Inst.item.getDataById(existedTimelinessId[i]);//获得道具设置加成
                if (item != null)
                {

                    if (item.id == 8050101)//伤害
                    {
                        // Damage and speed are assigned 1.1 rather than added, so repeated items
                        // do not stack, while HP (+100) and body defense (+20) add once per
                        // matching entry.
                        addition.upDamage = 1.1f;
                    }
                    else if (item.id == 8050201)//HP
                    {
                        addition.upHp += 100;
                    }
                    else if (item.id == 8050301)//BODYDEF
                    {
                        addition.upBodyDef += 20;
                    }
                    else if (item.id == 8050401)//速度
                    {
                        addition.upSpeed = 1.1f;
                    }

                }
            }
        }

        /// <summary>
        /// 设置无人机的数值
        /// </summary>
        /// <param name="id"></param>
        public static UAVAddition SetUAVParameter(int id){
            // If the server id or its container is not found, a default UAVAddition is returned.
            UAVAddition addition = new UAVAddition();
            //获得道具设置加成
            CSEquipData item = EquipTool.GetCSEquipDataByServerID(id);


            if (item != null)
            {
                Uavcontainer uavcontainer = UavTool.GetUavcontainerById(item.vXmlId);
                if (uavcontainer != null)
                {
                    // In these listed modes the bonuses scale with the UAV's level through
                    // GetAttrValue in per-thousand units: a value of 150 gives a factor of 1.15
                    // for HP or damage.
                    if (PhotonTool.lastRoomData.gameMode == "Mpe" || PhotonTool.lastRoomData.gameMode == "Occ"
                        || PhotonTool.lastRoomData.gameMode == "Athuav" || PhotonTool.lastRoomData.gameMode == "Tthuav" || PhotonTool.lastRoomData.gameMode == "Thuav"
                        || PhotonTool.lastRoomData.gameMode == "Moba"
                        || PhotonTool.lastRoomData.gameMode == "ArkNew")
                    {
                        addition.upHp = UavTool.GetAttrValue(item.gunLevel, uavcontainer.hpplus, uavcontainer.hpplusup) * 0.001f + 1f;
                        addition.upDamage = UavTool.GetAttrValue(item.gunLevel, uavcontainer.hurtplus, uavcontainer.hurtplusup) * 0.001f + 1f;
                    }
                    else
                    {
                        //移速百分比
                        addition.upFspeed = (1f - uavcontainer.pvpfspeed * 0.0001f);
                        //自身负重百分比
                        addition.upWeight = (1f - uavcontainer.pvpweight * 0.0001f);
                        //增加自身血量比例
                        addition.upHp = uavcontainer.pvphp * 0.0001f + 1f;
                        //增加自身攻击死亡比例（降低对方自身血量）
                        addition.upDamage = uavcontainer.pvpdamage * 0.0001f + 1f;
                    }


                }
            }




            return addition;
        }

        #endregion

    }

}
