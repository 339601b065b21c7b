/*
 * Returns the UAV controller registered under an ID, or builds one from the "uav" prefab in
 * Resources when none exists.
 */
using Combat.Controller;
using UnityEngine;

namespace Combat.UAV
{
    public class UAVFactory
    {
        public UAVFactory() { }

        public static IUAVController Select(BasicController bc, object[] data, int[] property = null)
        {
            //是否存在相应id的无人机
            int uavkey = (int)data[2];

            // data[2] must be a boxed int; it is the key for both the lookup and the new object's
            // name.
            IUAVController uav1 = UavManager.Instance.Get(uavkey);
            if (uav1 != null)
            {
                // An existing controller is returned as it is, without Initialize being called
                // again.
                return uav1;
            }
            else
            {            
                //如果不存在相应id的无人机则动态生成一个无人机
                GameObject uav=Object.Instantiate(Resources.Load("uav")) as GameObject;
                // For example, key 7 gives the object name "uav_7".
                uav.name="uav_"+uavkey;
                uav.transform.position = Vector3.zero;
                // Initialize runs only if the prefab carries a UavController; otherwise null is
                // returned, while the object stays in the scene tagged "Uav".
                uav1=uav.GetComponent<UavController>();            
                //如果选择的无人机是有效的
                if (uav1 != null)
                {
                    //初始化所创建的无人机
                    uav1.Initialize(bc, data, property);
                }
                uav.tag="Uav";
                //返回创建好的无人机
                return uav1;
            }
        }
    }
}
