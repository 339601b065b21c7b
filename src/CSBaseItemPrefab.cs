using UnityEngine;

/// <summary>
/// Field references for one shop item slot; it has no behaviour of its own.
/// </summary>
public class CSBaseItemPrefab : MonoBehaviour {
	#region 变量
	public UISprite background;//背景
	public UISprite Selllogo;//出售logo
	public UISprite Superlogo;//神器logo
	public GameObject PicRoot;
	public UISprite GoodsPic;//物品图标
	public UISprite CostSprite;//价钱图标
	public UISprite CostBtnSprite;//购买按钮图标
	public UISprite WeaponTypeIcon;
	public UISprite TitleBg;
	public UISprite ReadyEquip;//是否已装备
	public UISprite GroundId;
	public UISprite maskBg;//遮罩
	public GameObject disCount;//是否有折扣信息标志
	public UILabel NumberLbl;//物品编号
	public UILabel GoodsName;//物品名字
	public UILabel CostLabel;//物品价钱
	public UILabel BuyBtnLabel;//物品按钮标识
	public UILabel BuyTimeLbl;//物品限购时间
	public UILabel disCountTimeLbl;//折扣时间
	public UILabel disCountLbl;//折扣标识
	public UILabel priceLbl;//原来的价格
	public WeaponType WeaponType;//武器类型
	public GameObject BuyBtn;//购买按钮
	/// <summary>
	/// Sort key for this item among weapons.
	/// </summary>
	public int weaponSoft;
	[SerializeField]
	public GameObject uavskillRoot;
	[SerializeField]
	public UILabel uavskilllab;
	[SerializeField]
	public UISprite uavskillImage;
	#endregion

}
