/*
 * Base for the per-view skin managers. It holds caches of instantiated models keyed by URL, plus a
 * LastSkin record of the current selection. Its lookup helpers return default(T) for unknown keys.
 * Derived managers build the load, material, hide and apply steps on these caches and on
 * LoadGameObject.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using Combat.SkinMgr.Model;

namespace Combat.SkinMgr
{
    public abstract class CombatSkinBasic<T>:combatSkinCharacter
    {
        //Transform key 为 serverRoomInfo.son.animPath
        protected Dictionary<string,T> person;
        //可拆卸包体
        //Transform key 为 本装置Equipui,picid 用URL
        protected Dictionary<string,T> wpon;
        //挂载/不可拆卸包体
        //Transform key 为 本装置Equipui,picid 用URL
        protected Dictionary<string,T> wpon_L;
        
        public Transform parent;
        protected Combat.Data.SkinData _skin;
        //加载队伍人物模型并返回相应的Transform
        public abstract T LoadPerson(FightTeam team);
        //加载道具模型并返回相应的Transform
        public abstract T LoadWpon(Equipform form);
        //加载道具特效并返回相应的Transform
        public abstract void LoadWponFx(Equipform form);
        //加载角色皮肤并返回相应的Material
        public abstract Material LoadPersonMaterial(FightTeam team,string model);
        //加载武器皮肤并返回相应的Material
        public abstract Material LoadWponMaterial(Equipform form,FightTeam team);
        //取消显示武器模型
        public abstract void InactiveWpon(string url);
        //取消显示人物模型
        public abstract void InactivePerson(string url);

        //角色模型更换
        public abstract void ChangePersonSkin();

        public abstract void Apply(EquipformType form = EquipformType.None);
        /// <summary>
        /// Holds the current and previous selection, which the load, material and apply steps read
        /// back. CombatSkinManager hands one instance to both view managers.
        /// </summary>
        public class LastSkin
        {
            //_person 为当前角色模型XML数据  _preperson为上一时刻角色模型XML数据
            private Character _preperson,_person;
            //队伍。。
            public FightTeam team;
            public int lastWponID; 
            public string curwpon,curWponM,curWponMt,preWpon;
            public string wponAnim;
            //角色身份
            public EquipformType formType;
            public Character person
            {
                // Reading person while it is unset returns a new empty Character on each read
                // rather than null; that object is not stored, so changes made to it are lost.
                get{ return _person == null? new Character():_person;}
                set{_person = value;}
            }

            public Character preperson
            {
                get{ return _preperson;}
                set{ _preperson = value;}
            } 

            /// <summary>
            /// Clear resets team to Empty, which makes the derived load and apply methods return
            /// early; formType and curWponMt keep their values.
            /// </summary>
            public void Clear()
            {
                wponAnim = string.Empty;
                lastWponID = -1;
                curWponM = null;
                preWpon = null;
                curwpon = null;
                _person = null;
                _preperson = null;
                team = FightTeam.Empty;
            }
        }

        /// <summary>
        /// Derived constructors can replace this default with a record shared across views.
        /// </summary>
        protected LastSkin _last = new LastSkin();
        protected CombatSkinBasic(){}
        /// <summary>
        /// Must be called before any Get or load call, because the dictionaries start null. Calling
        /// it again replaces them without deactivating or destroying instances already created.
        /// </summary>
        public virtual void Init()
        {
            person = new Dictionary<string, T>();
            wpon = new Dictionary<string, T>();
            wpon_L = new Dictionary<string, T>();
        }
        public virtual void SetSkin(Combat.Data.SkinData skin)
        {
           if(_skin != null)
           {
               _skin = skin;
           }
        }
        public T GetPerson(string url)
        {
            // A null URL, or one never cached, yields default(T), which is null for MonoBehaviour.
            if(url == null || !person.ContainsKey(url))
            {
                return default(T);
            }
            return person[url];
        }
        public T GetWpon(string url)
        {
            if(url == null || !wpon.ContainsKey(url))
            {
                return default(T);
            }
            return wpon[url];
        }
        public T GetWpon_L(string url)
        {
            if(url == null || !wpon_L.ContainsKey(url))
            {
                return default(T);
            }
            return wpon_L[url];
        }

        /// <summary>
        /// 根据URL获取指定GameObject资源,这里需要回收处理
        /// </summary>
        /// <param name="url">资源URL</param>
        /// <returns></returns>
        protected GameObject LoadGameObject(string url)
        {
            
           // Each call instantiates a new copy of the asset, so callers cache the result to avoid
           // duplicates; a missing asset gives null.
           UnityEngine.Object asset = AssetCache.Inst.LoadAsset(AssetType.GAMEOBJECT,url);
            if(asset != null)
            {
                return GameObject.Instantiate(asset) as GameObject;
            }
            return null;
        }

        #region Select Character XML Model
        public virtual Character GetCharacterData(FightTeam team = FightTeam.None)
             {
                 // FightTeam.None is treated as TeamA. _skin must be set, since its curID and Type
                 // select the character.
                 if(team == FightTeam.None )
             {
                return GetCharacterData(_skin.curID,_skin.Type,FightTeam.TeamA);
             }else  
             return GetCharacterData(_skin.curID,_skin.Type,team);
       
             }
        #endregion
    }
}
