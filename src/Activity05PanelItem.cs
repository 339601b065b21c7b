/*
 * Draws one day cell of the login reward grid by comparing its Id with the current day capped at
 * 5. Init dims days not yet reached and hooks the ones reached. When IsLanding is nonzero, the
 * current day's cell is enlarged and given an effect and a title. After a claim, the panel calls
 * Refresh, which resets the cell to the plain look, removes the effect and queues a diamond tip
 * for the reward amount. Invoke_Prize only sends the claim request.
 */
using UnityEngine;


public class Activity05PanelItem : MonoBehaviour
{
	private Activity05Panel _manager;

	public UILabel DaysLab;//标题
	
	public UILabel CountLab;//数量
	
	public UISprite hookLogo;//已领取标识

	public UISprite background;//背景色

	public int Id;//该项ID
	
	public UILabel Title;

	private GameObject _effectObj;

	private int _Days;

	private Loadreward _landdata;

	public UISprite frame;

	public void Init(Activity05Panel manager,int Index,Loadreward vData)
	{
		_manager = manager;
		Id = Index;
		_landdata = vData;
		// Capping means that on day 7 every cell with Id 1..5 counts as reached.
		_Days = ProxyLandingPrize.Instance.DaysId> 5? 5:ProxyLandingPrize.Instance.DaysId;

		//当前日期做标记
		Title.gameObject.SetActive(false);
		Title.text = string.Format(LanguageManager.GetText(LanguageKey.WINACTIVITY_05DAY_ACTIVITY05DAY),ProxyLandingPrize.Instance.DaysId);
		DaysLab.text = string.Format(LanguageManager.GetText(LanguageKey.WINACTIVITY_05DAY_ACTIVITY05DAY),Id);
		background.spriteName = "comm_1_btn_cz_blue";
		frame.gameObject.SetActive(false);

		//已经领取奖励的前几天都有标识
		hookLogo.gameObject.SetActive(Id <= _Days ? true :false);

		CountLab.text = vData.num.ToString();

		Transform _diamondsUI = this.transform.FindChild("bg/Diamonds");
		if(_diamondsUI != null)
		{
		UISprite _sprite = _diamondsUI.GetComponent<UISprite>();
			_sprite.atlas = UITools.UpdateAtlas("icon_5_icon_diamond_big");
		}


		// Id above _Days is darkened with no hook. Id equal to _Days is highlighted only when
		// IsLanding is nonzero; otherwise it keeps the hook set above.
		if(Id > _Days)//未登录天数		
		{
			background.color = Color.black;
			DaysLab.color = new Color(0.8f,0.8f,0.8f,1f);
			hookLogo.gameObject.SetActive(false);
		}
		else if(Id == _Days)
		{
			if(ProxyLandingPrize.Instance.IsLanding != 0)//今日未领取
			{
				InitEffect();
				Title.gameObject.SetActive(true);
				hookLogo.gameObject.SetActive(false);
				Title.gameObject.SetActive(Id == ProxyLandingPrize.Instance.DaysId ? true :false);
				
				// Inside this branch Id already equals _Days, so both ternaries take their first
				// value.
				DaysLab.text = Id == _Days ? LanguageManager.GetText(LanguageKey.MAIN_TIP_DAILY_05_READY) :string.Format(LanguageManager.GetText(LanguageKey.WINACTIVITY_05DAY_ACTIVITY05DAY),Id);
				
				background.spriteName = Id == _Days ?  "comm_1_btn_yellow_big" :"comm_1_btn_cz_blue";	
			}

		}

	}
	
	public void Refresh()
	{
		_Days = ProxyLandingPrize.Instance.DaysId> 5? 5:ProxyLandingPrize.Instance.DaysId;
		
		DaysLab.text = string.Format(LanguageManager.GetText(LanguageKey.WINACTIVITY_05DAY_ACTIVITY05DAY),Id);
		
		background.spriteName = "comm_1_btn_cz_blue";
		
		hookLogo.gameObject.SetActive(Id <= _Days ? true :false);

		// Shrinks the cell back to normal size after InitEffect scaled it up to 1.15.
		TweenScale.Begin(this.gameObject,0.2f,Vector3.one);

		_effectObj.gameObject.SetActive(false);
		frame.gameObject.SetActive(false);
		Title.gameObject.SetActive(false);

		if(_effectObj != null)
		{
			GameObject.Destroy(_effectObj);
		}

		TipExpand.AddTipMsgQueue(TipSystem.Inst,TipType.DiamondEffect,_landdata.num);
	}

	public void Invoke_Prize()
	{
		new NetSendGetLandingPrize();
	}

	void InitEffect()
	{
		float _sclae = 1.15f;
		TweenScale.Begin(this.gameObject,0.2f,new Vector3(_sclae,_sclae,_sclae));
		string _effectName = "5dayreward";
		// The effect prefab is loaded and instantiated once per cell; later calls reuse the same
		// object and only re-parent it.
		if(_effectObj == null)
		{
			GameObject _gameObject = Resources.Load("Hud/Effect/" + _effectName) as GameObject;
			_effectObj = GameObject.Instantiate(_gameObject.gameObject) as GameObject;
			Resources.UnloadUnusedAssets();
		}
		_effectObj.gameObject.SetActive(false);
		
		// Parenting to frame with an identity local transform centres the effect on the frame,
		// which is switched on last.
		_effectObj.transform.parent = frame.transform;
		_effectObj.transform.localScale = Vector3.one;
		_effectObj.transform.localRotation = Quaternion.identity;
		_effectObj.transform.localPosition = Vector3.zero;
		
		_effectObj.name = _effectName;
		
		_effectObj.gameObject.SetActive(true);
		        
		frame.gameObject.SetActive(true);
	}
}
