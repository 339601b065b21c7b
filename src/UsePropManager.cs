using UnityEngine;
//使用物品界面管理
//------------------------------------
//        道具管理器中使用按扭处理
//------------------------------------
public class UsePropManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
