/*
 * Drives a character-selection view built from two sprite pairs, man and woman, each with an A and
 * a B sprite. ChooseMan and ChooseWoman set darkType and swap each pair between its light and dark
 * sprite names. Dragging a sprite of the chosen pair toggles which of its two sprites is drawn in
 * front, and tweens both sprites between their configured positions. Both pairs share one drag
 * timestamp, so swaps are throttled to one per changeDelay seconds. Drag handling only works after
 * initGameObject has found the four sprites under m_tranform and hooked up their onDrag handlers.
 */
using UnityEngine;
using System;

public class RoleViewManager : BaseWin 
{
	/// <summary>
	/// The front sprite gets the higher NGUI depth, so 20 draws over 19.
	/// </summary>
	const int ForwordDepth = 20;
	const int BackDepth = 19;

	[Serializable]
	public class AllPoints
	{
		public int formX;
		public int formY;
		public int toX;
		public int toY;
	}

	public AllPoints teamApos_man;
	public AllPoints teamBpos_man;
	public AllPoints teamApos_woman;
	public AllPoints teamBpos_woman;

	Transform m_tranform;

	GameObject TeamA_man;
	GameObject TeamB_man;
	GameObject TeamA_woman;
	GameObject TeamB_woman;

	/// <summary>
	/// 0 means the woman pair is lit and the man pair dark, and 1 means the reverse; it also
	/// decides which pair accepts drags.
	/// </summary>
	int darkType = 0;

	/// <summary>
	/// Time.time of the last accepted swap, shared by both pairs.
	/// </summary>
	float dragTime = 0f;

	/// <summary>
	/// 0 puts sprite A in front with both sprites at their form points, and 1 puts B in front with
	/// both at their to points.
	/// </summary>
	int _man_mode_type = 0;
	int _woman_mode_type = 0;

	string ManLight_1 = "jianchaliang";
	string ManLight_2 = "tufeiliang";
	string ManDark_1 = "jianchaan";
	string ManDark_2 = "tufeian";
	string WoManLight_1 = "nvxing1";
	string WoManLight_2 = "nvxing2";
	string WoManDark_1 = "nvxingan1";
	string WoManDark_2 = "nvxingan2";

	int changeDelay = 1;

	/// <summary>
	/// Returns 1 while darkType is 0, that is, while the woman pair is chosen, and returns 0
	/// otherwise.
	/// </summary>
	public int sex
	{
		get
		{
			if(darkType == 0)
				return 1;
			else
				return 0;
		}
	}

	int man_mode_type
	{
		get
		{
			return this._man_mode_type;
		}
		set
		{
			this._man_mode_type = value;
		}
	}

	int woman_mode_type
	{
		get
		{
			return this._woman_mode_type;
		}
		set
		{
			this._woman_mode_type = value;
		}
	}

	void initData()
	{
	}
	void initGameObject() 
	{
		TeamA_man = getGameObjForEvent( m_tranform, "Camera/CreateRoleGameObject/TeamASprite_man"); 
		TeamB_man = getGameObjForEvent( m_tranform, "Camera/CreateRoleGameObject/TeamBSprite_man"); 

		TeamA_woman = getGameObjForEvent( m_tranform, "Camera/CreateRoleGameObject/TeamASprite_woman"); 
		TeamB_woman = getGameObjForEvent( m_tranform, "Camera/CreateRoleGameObject/TeamBSprite_woman"); 

		UIEventListener.Get( TeamA_man ).onDrag = OnDragModeView;
		UIEventListener.Get( TeamB_man ).onDrag = OnDragModeView;
		UIEventListener.Get( TeamA_woman ).onDrag = OnDragModeView;
		UIEventListener.Get( TeamB_woman ).onDrag = OnDragModeView;
	}

	/// <summary>
	/// Routes by GameObject name, so the scene names must match these strings exactly; the drag
	/// delta is ignored.
	/// </summary>
	void OnDragModeView( GameObject vObj, Vector2 vDe )
	{
		if( vObj.name == "TeamASprite_man" || vObj.name == "TeamBSprite_man" )
		{
			SwapManDepthShow();
		}
		else if( vObj.name == "TeamASprite_woman" || vObj.name == "TeamBSprite_woman" )
		{
			SwapWomanDepthShow();
		}
	}

	public void ChooseWoman()
	{
		darkType = 0;
		SwapManShow(false);
		SwapWomanShow(true);
	}

	public void ChooseMan()
	{
		darkType = 1;
		SwapManShow(true);
		SwapWomanShow(false);
	}

	/// <summary>
	/// Removes any earlier TweenPosition and snaps the sprite to the start point, so each swap
	/// animates from a known place over 0.5 s.
	/// </summary>
	void addTween( GameObject taget, int formX, int formY, int toX, int toY)
	{
		UnityEngine.Object.Destroy(taget.GetComponent<TweenPosition>());
		TweenPosition tp = taget.AddComponent<TweenPosition>();
		tp.enabled = false;
		taget.transform.localPosition = new Vector3(formX,formY, 0);
		tp.from = new Vector3(formX,formY, 0);
		tp.to = new Vector3(toX,toY, 0);
		tp.duration = 0.5f;
		tp.Play();
	}

	void SwapManDepthShow()
	{
		// Drags on the man pair do nothing unless the man is chosen.
		if(darkType == 0)return;

		// With changeDelay 1 and a swap at 3.2 s, a drag at 3.9 s is ignored because 0.7 < 1,
		// while one at 4.3 s is accepted.
		if(Time.time - dragTime < changeDelay)
			return;
		dragTime = Time.time;

		this._man_mode_type = _man_mode_type == 0?1:0;

		// Returning to mode 0 slides both sprites from their to points back to their form points.
		if(_man_mode_type == 0)
		{
			if(TeamA_man)
			{
				TeamA_man.GetComponent<UISprite>().depth = ForwordDepth;
				addTween(TeamA_man,teamApos_man.toX,teamApos_man.toY,teamApos_man.formX,teamApos_man.formY);
			}

			if(TeamB_man)
			{
				TeamB_man.GetComponent<UISprite>().depth = BackDepth;
				addTween(TeamB_man,teamBpos_man.toX,teamBpos_man.toY,teamBpos_man.formX,teamBpos_man.formY);
			}
		}
		else
		{
			if(TeamA_man)
			{
				TeamA_man.GetComponent<UISprite>().depth = BackDepth;
				addTween(TeamA_man,teamApos_man.formX,teamApos_man.formY,teamApos_man.toX,teamApos_man.toY);
			}

			if(TeamB_man)
			{
				TeamB_man.GetComponent<UISprite>().depth = ForwordDepth;
				addTween(TeamB_man,teamBpos_man.formX,teamBpos_man.formY,teamBpos_man.toX,teamBpos_man.toY);
			}
		}
	}

	void SwapWomanDepthShow()
	{
		// Drags on the woman pair do nothing unless the woman is chosen.
		if(darkType == 1)return;

		if(Time.time - dragTime < changeDelay)
			return;
		dragTime = Time.time;

		this._woman_mode_type = _woman_mode_type == 0?1:0;

		if(_woman_mode_type == 0)
		{
			if(TeamA_woman)
			{
				TeamA_woman.GetComponent<UISprite>().depth = ForwordDepth;
				addTween(TeamA_woman,teamApos_woman.toX,teamApos_woman.toY,teamApos_woman.formX,teamApos_woman.formY);
			}

			if(TeamB_woman)
			{
				TeamB_woman.GetComponent<UISprite>().depth = BackDepth;
				addTween(TeamB_woman,teamBpos_woman.toX,teamBpos_woman.toY,teamBpos_woman.formX,teamBpos_woman.formY);
			}
		}
		else
		{
			if(TeamA_woman)
			{
				TeamA_woman.GetComponent<UISprite>().depth = BackDepth;
				addTween(TeamA_woman,teamApos_woman.formX,teamApos_woman.formY,teamApos_woman.toX,teamApos_woman.toY);
			}

			if(TeamB_woman)
			{
				TeamB_woman.GetComponent<UISprite>().depth = ForwordDepth;
				addTween(TeamB_woman,teamBpos_woman.formX,teamBpos_woman.formY,teamBpos_woman.toX,teamBpos_woman.toY);
			}
		}
	}

	/// <summary>
	/// true applies the light sprite names and false the dark ones; ChooseMan passes true here and
	/// false to SwapWomanShow.
	/// </summary>
	void SwapManShow( bool isSHow)
	{
		if(isSHow)
		{
			if(TeamA_man)
			{
				TeamA_man.GetComponent<UISprite>().spriteName = ManLight_1;
			}
			if(TeamB_man)
			{
				TeamB_man.GetComponent<UISprite>().spriteName = ManLight_2;
			}
		}
		else
		{
			if(TeamA_man)
			{
				TeamA_man.GetComponent<UISprite>().spriteName = ManDark_1;
			}
			if(TeamB_man)
			{
				TeamB_man.GetComponent<UISprite>().spriteName = ManDark_2;
			}
		}
	}

	void SwapWomanShow( bool isSHow)
	{
		if(isSHow)
		{
			if(TeamA_woman)
			{
				TeamA_woman.GetComponent<UISprite>().spriteName = WoManLight_1;
			}
			if(TeamB_woman)
			{
				TeamB_woman.GetComponent<UISprite>().spriteName = WoManLight_2;
			}
		}
		else
		{
			if(TeamA_woman)
			{
				TeamA_woman.GetComponent<UISprite>().spriteName = WoManDark_1;
			}
			if(TeamB_woman)
			{
				TeamB_woman.GetComponent<UISprite>().spriteName = WoManDark_2;
			}
		}
	}
}
