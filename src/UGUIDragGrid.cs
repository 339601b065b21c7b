using UnityEngine;
using UGUI;

// Attaching this script to an object will make it draggable by the mouse (or touch)
public class UGUIDragGrid : HudItem {

	///在内部确认
	public UGUIGrid grid;
	Transform mTrans;

	void Awake() {
		Init (null);
	}

	/// <summary>
	/// Passing null looks the grid up among the parents instead.
	/// </summary>
	public void Init(UGUIGrid grid){
		if (mTrans == null) {
			mTrans = transform;
		}
		this.grid = grid;
		if(grid == null) FindGrid();
	}

	void FindGrid(){
		grid = NGUITools.FindInParents<UGUIGrid>(mTrans);
	}

	/// <summary>
	/// Forwards press state to the grid so its scroll view receives presses made on items.
	/// </summary>
	void OnPress (bool pressed)
	{
		if (pressed && grid == null)
			FindGrid ();

		if (grid && enabled && NGUITools.GetActive (gameObject)) {
			grid.Press (pressed);

			if (!pressed)
			{
				// Auto-locate the parent grid on release, in case the drag & drop script modified the hierarchy.
				FindGrid();
			}
		}
	}
	
	void OnDrag (Vector2 delta)
	{
		if (grid && NGUITools.GetActive(this))
		{
			grid.Drag(delta);
		}
	}
}
