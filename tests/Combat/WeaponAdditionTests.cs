using System;
using System.Collections.Generic;
using System.IO;
using Combat.Other;
using UnityEngine;
using Xunit;

namespace Tests.Combat
{
    public class WeaponAdditionTests : IDisposable
    {
        public void Dispose()
        {
            EngineHost.DataPath = null;
        }

        // The bonuses on a rifle (BufferTotalAddition.AdditionByType, which a weapon's refresh runs on its row as
        // Equipattribute.CopyTo lays it out): the damage bonus is added to the damage, the clip bonus to the clip, and
        // the reserve keeps its clips at the new size; the name and the other slots stay as they are.
        [Fact]
        public void ARiflesBonusesChangeItsDamageAndClipInItsRow()
        {
            EngineHost.DataPath = Path.Combine(Path.GetTempPath(), "WeaponAdditionTests-" + Guid.NewGuid().ToString("N"));
            PathTool.Init();
            __MonoEvent.Init();
            XmlsManager.Xml = AssetCache.Inst.LoadAsset(AssetType.SCRIPT, "xmlscriptbale") as XmlScriptable;
            XmlsManager.Inst.Initialization();
            EquipTool.Init();
            Equipattribute m4 = EquipTool.GetEquipattributeDataByID(1010101);
            Equipui ui = EquipTool.GetEquipuiDataByEquipForm(1010101);
            BufferTotalAddition.BufferAddition add = BufferTotalAddition.Instance.Add;
            add.DamageRifle = 5;
            add.BulletClipRifle = 10;
            try
            {
                object[] row = m4.CopyTo();
                BufferTotalAddition.Instance.AdditionByType(ui, ref row);
                Assert.Equal(m4.damage + 5, (int)row[2]);
                Assert.Equal(m4.sclipbnum + 10, (int)row[9]);
                Assert.Equal((m4.sclipbnum + 10) * (m4.iniclipnum / m4.sclipbnum), (int)row[8]);
                Assert.Equal(row[8], row[10]);
                Assert.Equal(m4.name, (string)row[1]);
                Assert.Equal(m4.fspeed, (int)row[6]);
            }
            finally
            {
                add.DamageRifle = 0;
                add.BulletClipRifle = 0;
            }
        }

        // The fight's weapons from the loadout (FightUseWeapon.InitializeWeapon): a server id of the battle cache is
        // the bag's gun, copied with its clip and its reserve (a clip more).
        [Fact]
        public void TheLoadoutsGunIsTheBagsGun()
        {
            GameProData.ReplaceGameProData(null);
            Fighting.FightSkada.useWeapon = new FightUseWeapon();
            try
            {
                GameProData.Inst().equipList.weaponCache.equipDic.Add(100, new CSEquipData());
                DataItemForEquip gun = new DataItemForEquip();
                gun.serverId = 100;
                gun.surplusTime = -1;
                gun.baseItemData.baseID = 1010101;
                gun.baseItemData.sclipbnum = 30;
                gun.baseItemData.iniclipnum = 90;
                GameProData.Inst().ItemsDataManager.AddEquipItemData(gun);
                FightUseWeapon.InitializeWeapon(new[] { 100 });
                Fighting.FightRunData weapon = Fighting.FightSkada.useWeapon.weaponDic[1010101];
                Assert.Same(gun.baseItemData, weapon.BaseData);
                Assert.Equal(new[] { 1010101, 30, 120 }, new[] { weapon.baseID, weapon.cartridge.value, weapon.leaveCartridge.value });
            }
            finally
            {
                GameProData.ReplaceGameProData(null);
                Fighting.FightSkada.useWeapon = new FightUseWeapon();
            }
        }

        // A C4 picked up with no equipment looked up (an empty loadout at the restart) is added to the hand weapons
        // under the id returned.
        [Fact]
        public void AC4PickedUpWithAnEmptyLoadoutIsAdded()
        {
            GameProData.ReplaceGameProData(null);
            try
            {
                GameProData.Inst().equipList.weaponCache.weaponsDic[3] = new List<int>();
                GameProData.Inst().equipList.weaponCache.weaponsDic[4] = new List<int>();
                FightData.DataHandWeapon hand = new FightData.DataHandWeapon(new GameObject("Fight").AddComponent<GameFightUiManager>());
                Assert.Equal(BattleNormalConst.C4BurstID, hand.AddWeaponFromXml(BattleNormalConst.C4BurstID, 0));
                Assert.Equal(BattleNormalConst.C4BurstID, hand.GetHandWeaponByIndex(0).serverID);
            }
            finally
            {
                GameProData.ReplaceGameProData(null);
                EngineHost.Reset();
            }
        }
    }
}
