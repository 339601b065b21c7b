using UnityEngine;

/// <summary>
/// Forwards press and drag on this item to the WelveraGrid above it.
/// </summary>
public class WelveraDragGrid : MonoBehaviour {

    public MELVILIX.UI.WelveraGrid grid;
    Transform mTrans;
    private void Awake()
    {
        // Passing null makes the grid be looked up among the parents. Init can set another grid
        // later.
        Init(null);
    }

	// Use this for initialization
	public void Init (MELVILIX.UI.WelveraGrid grid) 
    {
        if (mTrans == null) 
            mTrans = transform;

        this.grid = grid;

        if (grid == null) /// 自动找到父节点
            FindGrid();
	}

    private void FindGrid()
    {
        grid = NGUITools.FindInParents<MELVILIX.UI.WelveraGrid>(mTrans);
    }

    void OnPress(bool pressed)
    { 
        if (pressed && grid == null) 
            FindGrid();

        if (grid && base.enabled && NGUITools.GetActive(gameObject))
        {
            grid.Press(pressed);
            // Looks the grid up again on release, so an item moved under another grid uses the new
            // one next time.
            if (!pressed)
                FindGrid();
        }
    }

    void OnDrag(Vector2 delta)
    {
        // Drag skips the enabled check that OnPress makes.
        if (grid && NGUITools.GetActive(this))
            grid.Drag(delta);
    }
}
