/*
 * One card in the mode carousel. It switches between a front layer used when focused (stickToTop)
 * and its normal layer (Resume) by rewriting NGUI widget depths, and it toggles the culling
 * overlay that blocks clicks. Init picks the overlay texture from the manager by background
 * texture name.
 */
using UnityEngine;

public class ModeItem : MonoBehaviour {
	public UITexture Background;

	public UISprite BgIcon;
	
	public UITexture CullingIcon;

	public UISprite ArrowsIcon;

	public UISprite BtnAlpha;

	public ModeButton ModeItem_1;
	
	public ModeButton ModeItem_2;
	
	public GameObject CutMode;

	[HideInInspector]
	public string TitleName;
	
	[HideInInspector]
	public string BgName;

    [HideInInspector]
    public UISprite selection;

	int nameDepth;
	int descDepth;
	int bgDepth;

    string[] sprites = { "comm_1_pagination_001_others", "comm_1_pagination_001_current" };

	private GameModeManager _modeManager;

	private bool _isCutMode;

	public void Init(GameModeManager ModeManager, bool isCutMode){

		_modeManager = ModeManager;
		// Tries "<name>-back" first and then "<name>_locked-back". For example, background "pve"
		// tries "pve-back" and then "pve_locked-back". If neither is found, the overlay gets null.
		Texture vTexture = _modeManager.GetTexture(Background.mainTexture.name + "-back");
		if(vTexture == null)
		{
			vTexture = _modeManager.GetTexture(Background.mainTexture.name + "_locked-back");
		}
		_isCutMode = isCutMode;
		CullingIcon.mainTexture = vTexture;
	}

	void Start()
	{
		// The starting background depth is kept so Resume can rebuild the normal layering.
		bgDepth = Background.depth;
	}

	/// <summary>
	/// Depths are assigned in sequence. The background goes to 90, and its child sprites get 101
	/// and upward. With three child sprites they get 101 to 103, which leaves depth at 104, so the
	/// mode names get 123, the overlay 124, and the cut-mode widgets 125 and up. The arrow goes
	/// above them. Disabling the overlay lets this card's buttons respond.
	/// </summary>
	public void stickToTop() 
    {
		int depth = 101;
		Background.depth = 90;

        selection.spriteName = sprites[1];
		
		UISprite[] bgTexture = Background.GetComponentsInChildren<UISprite>(true);
		foreach (UISprite bg in bgTexture)
		{
			bg.depth = depth;
            depth++;
		}

		ModeItem_1.ModeName.depth = depth + 19;
		ModeItem_2.ModeName.depth = depth + 19;
		
		CullingIcon.depth = depth+ 20;

		if (_isCutMode) {
			CutMode.SetActive(true);
		}

		UIWidget[] cutMode = CutMode.GetComponentsInChildren<UIWidget>(true);
		foreach (UIWidget cm in cutMode)
		{
			cm.depth = depth + 21;
            depth++;
		}
		ArrowsIcon.depth = depth + 21;
        CullingIcon.enabled = false;
	}
	
	/// <summary>
	/// Mirrors stickToTop but counts up from the original background depth. It also re-enables the
	/// overlay, hides cut mode and makes BtnAlpha invisible.
	/// </summary>
	public void Resume() 
    {

		int depth = bgDepth + 1;
		Background.depth = bgDepth;
        selection.spriteName = sprites[0];
        CullingIcon.enabled = true;
		CutMode.SetActive(false);
        BtnAlpha.alpha = 0;
		
		UISprite[] bgTexture=Background.GetComponentsInChildren<UISprite>(true);
		foreach (UISprite bg in bgTexture)
		{
			bg.depth = depth;
			depth ++;
		}

		ModeItem_1.ModeName.depth = depth+ 19;
		ModeItem_2.ModeName.depth = depth+ 19;
		
		CullingIcon.depth = depth+ 20;

		UIWidget[] cutMode = CutMode.GetComponentsInChildren<UIWidget>();
		foreach (UIWidget cm in cutMode)
		{
			cm.depth = depth + 21;
            depth ++;
		}
        ArrowsIcon.depth = depth + 21;
	}
}
