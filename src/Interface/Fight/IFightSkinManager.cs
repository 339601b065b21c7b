using System.Collections.Generic;
using UnityEngine;
using Combat.Data;

namespace Interface.Fight
{
    /// <summary>
    /// Initialised through IInit with untyped arguments. Its three skin ids are tracked separately
    /// for the current, human and bio forms.
    /// </summary>
    public interface IFightSkinManager : IInit
    {
        #region 属性
        /// <summary>
        /// 当前皮肤ID
        /// </summary>
        int skinid { get; set; }
        /// <summary>
        /// 当前普通士兵皮肤ID
        /// </summary>
        int skidIdHuman { get; set; }
        /// <summary>
        /// 当前生化变态皮肤ID
        /// </summary>
        int skinIdBio { get; set; }
        /// <summary>
        /// Settable, independent of the isMine argument passed to ShowRole.
        /// </summary>
        bool isMine { get; set; }
        /// <summary>
        /// 当前皮肤游戏对象
        /// </summary>
        GameObject curRole { get;}
        /// <summary>
        /// 武器缓存
        /// </summary>
        Dictionary<string, GameObject> Wpon { get;}
        /// <summary>
        /// Getter only, provided by the implementer.
        /// </summary>
        ThirdGunFire ThirdGunFire { get;}
        #endregion

        /// <summary>
        /// Returns a UnityEngine.Object, so callers must cast it to the asset type they expect.
        /// </summary>
        Object LoadRoleSkin();

        /// <summary>
        /// 加载玩家武器皮肤
        /// </summary>
        void LoadOwnerWeaponSkins();
        /// <summary>
        /// 加载单把武器
        /// </summary>
        /// <param name="url"></param>
        void LoadOneWeapon(string url);
        /// <summary>
        /// 卸载武器
        /// </summary>
        /// <param name="wponName"></param>
        void UnloadWeapon(string wponName);
        /// <summary>
        /// 显示武器
        /// </summary>
        void ShowWeapon(string wponName, FightTeam team, int icon);
        /// <summary>
        /// 显示角色武器
        /// </summary>
        void ShowRole(FightTeam team, bool isMine, EInfType infType);
        /// <summary>
        ///获得当前第三方武器的游戏对象 
        /// </summary>
        /// <returns></returns>
        GameObject GetThirdCurWeaponGobj();
        /// <summary>
        /// 当前的角色控制怪兽使用的Character
        /// 受怪兽的使用playerskin影响
        /// </summary>
        /// <returns></returns>
        Character GetCurCharacter();
    }
}
