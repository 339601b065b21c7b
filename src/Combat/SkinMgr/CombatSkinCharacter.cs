/*
 * Resolves which Character record a skin id maps to, from the skin and equipment tables and an
 * EInfType value and team.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace Combat.SkinMgr
{
    public abstract class combatSkinCharacter
    {
        protected Character GetCharacterData(int skinid,EInfType infType,FightTeam team)
        {
            return GetPlayerCharacterData(skinid,infType,team);
        }

        protected static Skin GetSkinDataById(int skinid)
        {
            return XmlsManager.Inst.skin.GetSkinDataById(skinid);
        }
        /// <summary>
        /// Returns true only for the four listed base IDs.
        /// </summary>
        protected bool IsThrowWpon(int baseID)
        {
            if(baseID == 3010101 || baseID == 3010102 || baseID == 3020101 || baseID == 3030101)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 获取角色模型
        /// </summary>
        /// <param name="skinID"></param>
        /// <param name="infType"></param>
        /// <param name="team"></param>
        /// <returns></returns>
        public static Character GetPlayerCharacterData(int skinid,EInfType infType,FightTeam team)
        {

            Skin skindTool = GetSkinDataById(skinid);
            Character character = null;
            if(skindTool == null)
            {
                return character;
            }
            //主角皮肤
            if(skindTool.subclass == 1) 
            {
                // Subclass 1 skins name one character per team: mode1 for TeamA and mode2 for
                // every other team, each parsed as an integer id.
                if(team  == FightTeam.TeamA )
                {
                   character = EquipTool.GetCharacterById(int.Parse(skindTool.mode1));
               
                }else
                {
                   character = EquipTool.GetCharacterById(int.Parse(skindTool.mode2));
                }
            }else if(skindTool.subclass == 2)
            {
                int chaid = 0;
                string mdtmps = skindTool.mode1;
                // Subclass 2 skins list ids in mode1 separated by underscores, chosen by
                // GTool.GetBioInfModelIndex, with a negative index falling back to 0; for example,
                // "11_12_13" with index 1 gives 12.
                string[] ary = mdtmps.Split('_');
                 int idx = GTool.GetBioInfModelIndex(infType);
                if(idx < 0) idx = 0;

                chaid = int.Parse(ary[idx]);
                // An id of 0 gives null, and so does any other subclass.
                if(chaid != 0)
                {
                    character = EquipTool.GetCharacterById(chaid);
                }
            } 
            return character;
        }
        
    
    }

}
