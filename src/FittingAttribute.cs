/*
 * Shows one accessory slot. Awake caches child sprites, labels and the button by name,
 * initShowInfo fills them from a DataItemForEquip and tints the accessory sprite by quality, and
 * ShowEmpty blanks every sprite and label. The public string fields mirror what is currently
 * displayed.
 */
using UnityEngine;

public class FittingAttribute : BaseWin
{
	
		private UISprite _background;
		private UISprite _frame;
		private UISprite _acc;
		private UILabel _cost;
		private UILabel _name;
		private UISprite _click;
		private UIButton _button;

		public string ItemSprite;
		public string Itemframe;
		public string ItemAcc;
		public string ItemName;
		public string ItemCost;

		// Use this for initialization
		void Awake ()
		{

				// m_selfTransform is inherited from BaseWin.
				m_selfTransform = transform;

				_background = transform.FindChild ("background").GetComponent<UISprite> ();
				_frame = transform.FindChild ("frame").GetComponent<UISprite> ();
				_acc = transform.FindChild ("acc").GetComponent<UISprite> ();
				_cost = transform.FindChild ("cost").GetComponent<UILabel> ();
				_name = transform.FindChild ("name").GetComponent<UILabel> ();
				_click = transform.FindChild ("click").GetComponent<UISprite> ();
				_button = transform.FindChild ("button").GetComponent<UIButton> ();
		}

		public void initShowInfo (DataItemForEquip vdata)
		{
				// The background sprite is the item's imageURL with an "r_" prefix, e.g. "gun01"
				// becomes "r_gun01".
				ItemSprite = "r_" + vdata.curItemData.imageURL;
				Itemframe = "board_acc_2";
				ItemAcc = "frame_acc";
				ItemName = vdata.baseItemData.name;
				// The cost text is the fixed string "Cost10", not read from the item.
				ItemCost = "Cost" + 10;
				// ItemName and ItemCost must be set before this call, because setNameAndNum copies
				// those fields into the labels.
				setNameAndNum (ItemSprite, Itemframe, ItemAcc);
				_click.gameObject.SetActive (false);
				_button.gameObject.SetActive (false);
				changeSpriteColor(vdata);
		}

		public void ShowEmpty ()
		{
				ItemSprite = string.Empty;
				Itemframe = string.Empty;
				ItemAcc = string.Empty;
				ItemName = string.Empty;
				ItemCost = string.Empty;
				setNameAndNum (string.Empty, string.Empty, string.Empty);
		}

		/// <summary>
		/// Each widget is updated only if Awake found it.
		/// </summary>
		private void setNameAndNum (string vItemSprite, string vItemframe, string vItemAcc)
		{
				ItemSprite = vItemSprite;
				Itemframe = vItemframe;
				ItemAcc = vItemAcc;
				if (_background) {
						_background.spriteName = vItemSprite;
				}
				if (_frame) {
						_frame.spriteName = vItemframe;
				}
				if (_acc) {
						_acc.spriteName = vItemAcc;
				}
				if (_cost) {
						_cost.text = ItemCost;
				}
				if (_name) {
						_name.text = ItemName;
				}
		}
		
		private void changeSpriteColor(DataItemForEquip vdata)
		{
				// Quality 1 to 5 map to white, green, blue, a purple and an orange; any other
				// value keeps the previous colour.
				switch(vdata.curItemData.quality)
				{
					case 1:
							_acc.color = Color.white;
								break;
					case 2:
							_acc.color = Color.green;
								break;
					case 3:
							_acc.color = Color.blue;
								break;
					case 4:
							_acc.color = new Color(0.29f,0f,0.509f);
								break;
					case 5:
							_acc.color = new Color(1f,0.549f,0f);
								break;
				}
		}

		void Start ()
		{
		}

		void Update ()
		{
		}
}
