/*
 * Builds a collapsible two-level list: one header cell per room type, each holding cells for that
 * type's mode-list ids. Init must run before Start, because Refresh reads the _dicRoomType and
 * _seleteMode that Init sets. Clicking a header expands it, collapses the rest and pushes the
 * later headers down by the opened height, then selects the mode remembered for that type.
 * Clicking a mode remembers it for its type, highlights it and passes the Modes and Modelist
 * records to the callback. GoTo opens the type holding a given mode-list id and selects that mode,
 * deferring through _goModeId while the cells don't exist yet.
 */
using UnityEngine;
using System.Collections.Generic;

public class WinRoomModelManager : MonoBehaviour
{

	public WinRoomCell RoomCellTypePbf;
	public WinRoomCell RoomCellPfb;

	/// <summary>
	/// Invoked only from RoomModeClick, when a type is open and a Modes record exists for the
	/// clicked mode.
	/// </summary>
	System.Action<Modes, Modelist> _OnRoomModeCallBack;
	WinRoomCell[] RoomCellType;
	List<WinRoomCell> RoomCellMode;
	/// <summary>
	/// Expand is the starting state and makes the first header click reset the scroll view; None
	/// means every type is collapsed.
	/// </summary>
	WinRoomCell.RoomTypeList _seleteType = WinRoomCell.RoomTypeList.Expand;
	/// <summary>
	/// The remembered mode-list id for each room type, indexed by the type's enum integer;
	/// RoomTypeClick reads it and RoomModeClick writes it.
	/// </summary>
	List<int> _seleteMode;
	int modelistId;

	/// <summary>
	/// 当前选中的Cell
	/// </summary>
	public WinRoomCell curSelectRoomCell;

	/// <summary>
	/// True until the first expansion or until the object is disabled; while true, expansion passes
	/// an extra 0 argument to AniSpreadCell.
	/// </summary>
	bool _initAnimate = true;
	bool firstOpen = true;

	void Start()
	{
		Refresh();
	}

	void OnDisable()
	{
		_initAnimate = false;
	}

	/// <summary>
	/// Init the specified callBack.
	/// </summary>
	/// <param name="callBack">Call back.</param>
	/// <param name="isAddInternational">create room need add international.</param>
	public void Init(System.Action<Modes, Modelist> callBack, bool isAddInternational = true)
	{
		_OnRoomModeCallBack = callBack;

		_dicRoomType = new Dictionary<WinRoomCell.RoomTypeList, List<int>>();
		_seleteType = WinRoomCell.RoomTypeList.Expand;
		// The header order follows the key enumeration order of the dictionary built here.
		Dictionary<WinRoomCell.RoomTypeList, List<int>> rtype = Combat.VirtualData.Inst.modelist.GetSequence(true);
		List<WinRoomCell.RoomTypeList> tkeys = new List<WinRoomCell.RoomTypeList>(rtype.Keys);
		for (int i = 0; i <= tkeys.Count - 1; i++)
		{
			_dicRoomType.Add(tkeys[i], rtype[tkeys[i]]);
		}

		_seleteMode = Combat.VirtualData.Inst.modelist.GetSelectList();
	}

	/// <summary>
	/// 根据 顺序 刷新
	/// </summary>
	void Refresh()
	{
		if (RoomCellType != null)
		{
			for (int i = 0; i < RoomCellType.Length; i++)
			{
				Destroy(RoomCellType[i]);
			}
		}
		// Mode cell objects are destroyed and the flat list is cleared before rebuilding.
		if (RoomCellMode != null)
		{
			for (int i = 0; i < RoomCellMode.Count; i++)
			{
				Destroy(RoomCellMode[i].gameObject);
			}
			RoomCellMode.Clear();
		}

		RoomCellType = new WinRoomCell[_dicRoomType.Count];
		RoomCellMode = new List<WinRoomCell>();
		List<WinRoomCell.RoomTypeList> tkeys = new List<WinRoomCell.RoomTypeList>(_dicRoomType.Keys);
		for (int i = 0; i < tkeys.Count; i++)
		{
			//tip -> cloneCell
			Transform t = Instantiate(RoomCellTypePbf.transform) as Transform;
			t.parent = transform;
			t.localScale = Vector3.one;
			t.localPosition = Vector3.one;

			WinRoomCell cell = t.GetComponent<WinRoomCell>();
			cell.SetActive(true);
			cell.Init(tkeys[i], RoomTypeClick);
			RoomCellType[i] = cell;

			List<int> vList = _dicRoomType[tkeys[i]];
			for (int j = 0; j < vList.Count; j++)
			{
				// Each mode cell is cloned under its header, attached to it with AddCell, and also
				// kept in the flat RoomCellMode list used for highlighting.
				Transform tRCell = GTool.CreateCloneItem(t, RoomCellPfb.transform);
				WinRoomCell crc = tRCell.GetComponent<WinRoomCell>();
				crc.SetActive(true);
				Modelist m = Combat.VirtualData.Inst.modelist.GetDataByID(vList[j]);
				crc.Init(m, RoomModeClick);
				cell.AddCell(crc);

				RoomCellMode.Add(crc);
			}
		}

		// A pending GoTo id wins, then a positive CreateAndFastJoinManager.ModeListId, otherwise
		// the first type is opened, which requires at least one type.
		if (_goModeId != 0)
		{
			GoTo(_goModeId);
		}
		else if (CreateAndFastJoinManager.ModeListId > 0)
		{
			GoTo(CreateAndFastJoinManager.ModeListId);
		}
		else
		{
			RoomTypeClick(tkeys[0]);
		}
	}

	/// <summary>
	/// 点击
	/// </summary>
	void RoomTypeClick(WinRoomCell.RoomTypeList type)
	{
		// Coming from the starting Expand state, the scroll view on the headers' parent is reset
		// to its start.
		if (_seleteType == WinRoomCell.RoomTypeList.Expand && RoomCellType.Length > 0)
		{
			Transform t = RoomCellType[0].transform.parent;
			UIScrollView vs = t.GetComponent<UIScrollView>();
			if (vs != null)
			{
				vs.ResetPosition();
			}
		}

		//点击的是已经展开的类型 -> 收起
		if (_seleteType == type)
		{
			// Collapse restacks every header from the first header's y, one CellHeight per index;
			// with CellHeight 60 and the first at 0 they land at 0, -60 and -120.
			_seleteType = WinRoomCell.RoomTypeList.None;
			float basey = 0;
			for (int i = 0; i < RoomCellType.Length; i++)
			{
				RoomCellType[i].AniSpreadCell(false);
				RoomCellType[i].RefreshSeleteType(false);
				//相对位置
				basey = RoomCellType[0].transform.localPosition.y;
				Vector3 pos = new Vector3(RoomCellType[i].transform.localPosition.x, basey - RoomCellType[i].CellHeight * i, 0);
				RoomCellType[i].AniMoveCell(pos);
			}
		}
		else
		{
			_seleteType = type;
			Debug.LogError("RoomTypeClick-->Type ->" + (int)_seleteType);
			// The flag is copied and cleared, so only the first expansion uses the 0 argument.
			bool initAnimate = _initAnimate;
			_initAnimate = false;
			// tEnum starts past the end, so no header is shifted until the opened one is found;
			// later headers drop by its AniRootHeight. With CellHeight 60, the open type at index
			// 1 and AniRootHeight 200, header 2 moves to -120 - 200 = -320.
			int tEnum = RoomCellType.Length;
			for (int i = 0; i < RoomCellType.Length; i++)
			{
				if (RoomCellType[i].Type == type)
				{
					if (initAnimate)
					{
						RoomCellType[i].AniSpreadCell(true, 0);
						RoomCellType[i].RefreshSeleteType(true);
					}
					else
					{
						RoomCellType[i].AniSpreadCell(true);
						RoomCellType[i].RefreshSeleteType(true);
					}
					tEnum = i;
				}
				else
				{
					if (initAnimate)
					{
						RoomCellType[i].AniSpreadCell(false, 0);
						RoomCellType[i].RefreshSeleteType(false);
					}
					else
					{
						RoomCellType[i].AniSpreadCell(false);
						RoomCellType[i].RefreshSeleteType(false);
					}
				}
				float basey = RoomCellType[0].transform.localPosition.y;
				Vector3 pos = new Vector3(RoomCellType[i].transform.localPosition.x, basey - RoomCellType[i].CellHeight * i, 0);
				if (i > tEnum)
				{
					pos.y -= RoomCellType[tEnum].AniRootHeight;
				}
				RoomCellType[i].AniMoveCell(pos);
			}

			// The enum integer indexes _seleteMode, so that list needs an entry for every type
			// value that can be opened.
			Modelist m = Combat.VirtualData.Inst.modelist.GetDataByID(_seleteMode[(int)_seleteType]);
			if (m != null)
			{
				RoomModeClick(m);
			}
		}
	}

	/// <summary>
	/// 点击
	/// </summary>
	void RoomModeClick(Modelist mode)
	{
		Modes modes = XmlsManager.Inst.modes.getDataById(mode.id + "");
		// Modes with hide equal to 2 only show a localized message; no weapon is selected and
		// nothing is reported.
		if (mode.hide == 2)
		{
			InfoQueue.I.Enqueue(LanguageManager.GetText(LanguageKey.WINNEWCHAT_THE_OPEN));
			return;
		}
		// Needs a Modes record for mode.id, since its weapon is read here.
		int weaponId = modes.weapons;
		GameProData.Inst().equipList.BattleSelectWeaponByMode(weaponId);

		int listid = mode.listid;
		if (_seleteType == WinRoomCell.RoomTypeList.None)
		{
			// With every type collapsed, selection goes through GoTo, which opens the owning type
			// and comes back here with _seleteType set.
			GoTo(listid);
		}
		else
		{
			// Every mode cell with the same listid is highlighted, and curSelectRoomCell ends on
			// the last one that matches.
			_seleteMode[(int)_seleteType] = listid;
			for (int i = 0; i < RoomCellMode.Count; i++)
			{
				if (RoomCellMode[i].Mode.listid.Equals(mode.listid))
				{
					RoomCellMode[i].RefreshSelete(true);
					curSelectRoomCell = RoomCellMode[i];
				}
				else
				{
					RoomCellMode[i].RefreshSelete(false);
				}
			}

			if (_OnRoomModeCallBack != null && modes != null)
			{
				_OnRoomModeCallBack(modes, mode);
			}
		}
	}

	/// <summary>
	/// Ids of zero or below are ignored. If the target type is already open, RoomTypeClick
	/// collapses it; RoomModeClick then sees None and calls GoTo again, which reopens it and
	/// selects the mode.
	/// </summary>
	public void GoTo(int modelistId)
	{
		if (modelistId > 0)
		{
			int mlid = modelistId;
			bool isFind = false;
			// Before Refresh has built the cells, the id is parked in _goModeId and applied at the
			// end of Refresh.
			if (RoomCellType == null)
			{
				_goModeId = modelistId;
				return;
			}
			_goModeId = 0;
			List<WinRoomCell.RoomTypeList> tkeys = new List<WinRoomCell.RoomTypeList>(_dicRoomType.Keys);
			for (int i = 0; i < tkeys.Count; i++)
			{
				isFind = false;
				List<int> vList = _dicRoomType[tkeys[i]];
				for (int j = 0; j < vList.Count; j++)
				{
					if (vList[j] == mlid)
					{
						RoomTypeClick(tkeys[i]);
						Modelist m = Combat.VirtualData.Inst.modelist.GetDataByID(vList[j]);
						RoomModeClick(m);
						isFind = true;
						break;
					}
				}
				if (isFind)
				{
					break;
				}
			}
		}
	}

	/// <summary>
	/// A pending GoTo id; 0 means none is waiting.
	/// </summary>
	int _goModeId;

	public Dictionary<WinRoomCell.RoomTypeList, List<int>> _dicRoomType;
}
