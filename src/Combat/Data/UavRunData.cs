/*
 * Builds runtime data for a drone from a server equipment ID. The constructor turns the server
 * entry into a base table ID and loads the base container, UI and performance rows. It then
 * collects the active skill and the equipment's skill list. The base container's values are copied
 * into an object array, passed through the skill and parameter bonus steps, and loaded into a new
 * container. If the server entry is missing, it logs an error and returns, leaving every reference
 * except the skill list null.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Combat.Data
{
    public class UavRunData
    {
        public int baseID;//无人机基础表ID
        Uavcontainer _uav = null;
        Uavui _uavui = null;
        Uavperformance _uavperf = null;
        /// <summary>
        /// Skills are kept in the order added: the base skillid1 first, then the EQUNUMSKILL
        /// entries. IDs with no table row are skipped, and duplicates are kept.
        /// </summary>
        List<Uavskilldata> _skills = new List<Uavskilldata>();

        public Uavcontainer uav
        {
            get
            {
                return _uav;
            }
        }

        public Uavui uavui
        {
            get
            {
                return _uavui;
            }
        }

        public Uavperformance uavperf
        {
            get
            {
                return _uavperf;
            }
        }

        public List<Uavskilldata> skills
        {
            get
            {
                return _skills;
            }
        }

        public UavRunData(int serverID)
        {
            //步骤1.根据服务器ID得到无人机基础表ID
            //填充无人机基础表数据
            CSEquipData data = ServerEquipData.Inst().GetCsEquipDataById(serverID);
            if (data == null)
            {
                Debug.LogError(string.Format("UavRunData Error : [ Not Found id {0}] ",serverID));
                return;
            }
            this.baseID = data.vXmlId;

            //步骤2.根据无人机基础表初始数据，得到无人机运行时初始数据
            _uav = new Uavcontainer();
            Uavcontainer uavbase = XmlsManager.Inst.UavContainerData.GetDataByID(baseID);//通过具体的可操控id查出相应数据，类container，Uav：unmanned aerial Vehicle(无人机相关首字母简写)
            // uavbase is read without a null check, so baseID must have a row in UavContainerData.
            _uavui = XmlsManager.Inst.uavui.GetDataByID(uavbase.uiid);
            _uavperf = XmlsManager.Inst.Uavperformance.GetDataByID(uavbase.performanceid);

            //技能
            Uavskilldata skill1 = XmlsManager.Inst.UavSkillToXData.GetDataByID(uavbase.skillid1);//通过可操控id查找到技能ID，再查找到技能id相应数据
            //主动技能绑定
            if (skill1 != null)
                _skills.Add(skill1);

            //无人机技能
            int[] equNumSkill = data.EQUNUMSKILL;
            for (int i = 0, len = equNumSkill.Length; i < len; ++i)
            {
                Uavskilldata skillval = XmlsManager.Inst.UavSkillToXData.GetDataByID(equNumSkill[i]);
                if (skillval != null)
                    _skills.Add(skillval);
            }
            //添加被动技能
            object[] odata = XmlsManager.Inst.UavContainerData.GetDataByID(baseID).CopyTo();

            //对参数进行叠加
            UavSkillAppend(_skills, ref odata);//添加技能加成
            UavParameterAddtion(ref odata);//添加已取得的属性加成


            //步骤4.赋值到实际运行期数据里
            _uav.CopyFrom(odata);
        }

        /// <summary>
        /// 后期追加可调用方法。
        /// </summary>
        /// <param name="data"></param>
        protected void UavParameterAddtion(ref object[] data)
        {

        }

        /// <summary>
        /// 通过技能获得的属性加成，获得加成汇总
        /// </summary>
        /// <param name="_skills"></param>
        /// <param name="data"></param>
        protected void UavSkillAppend(List<Uavskilldata> _skills, ref object[] data)
        {
            List<int> types = PlayerWponPackge.GetWponPackgeByIndex();
            for (int j = 0, len = types.Count; j < len; ++j)
            {
            }
        }
    }
}
