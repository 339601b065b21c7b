/*
 * Draws a crosshair from four arm sprites and a centre sprite. The colour type selects sprite
 * names from nameList: arms at index 0 for white or 1 for red, and the centre two places later.
 * SetCrosshairValue swaps the sprites only when the type changes. Update spreads the arms by the
 * stored distance while the crosshair flag is on.
 */
using UnityEngine;

/// <summary>
/// 准星管理
/// </summary>
public class NormalCrosshairManager : BaseWin {

    /// <summary>
    /// Gap between opposite arms; each arm sits half of it from the centre.
    /// </summary>
    private float distance;
    private bool crosshair;
    /// <summary>
    /// 准星索引
    /// 0白色1红色
    /// </summary>
    private CrosshairColorType _type;
    /// <summary>
    /// 图片列表
    /// 0白色横2白色中心
    /// 1红色横3红色中心
    /// </summary>
    public string[] nameList;

	public UISprite LeftSprite;
	public UISprite TopSprite;
	public UISprite RightSprite;
	public UISprite BottomSprite;
	public UISprite CenteredSprite;

    void Start()
    {
        int index = 0;
        // Types other than White and Red fall back to index 0, the white names.
        if (_type == CrosshairColorType.White)
        {
            index = 0;
        }
        if (_type == CrosshairColorType.Red)
        {
            index = 1;
        }
		LeftSprite.spriteName = nameList[index];
		TopSprite.spriteName = nameList[index];
		RightSprite.spriteName = nameList[index];
		BottomSprite.spriteName = nameList[index];
		
		int centerIndex = index + 2;
		CenteredSprite.spriteName = nameList[centerIndex];
    }
	
    void Update(){
        // When the flag is false the arms keep their last positions. E.g. distance 40 puts the
        // left arm at (-20, 0) and the top arm at (0, 20).
        if(crosshair){
            LeftSprite.transform.localPosition     = new Vector3(0 - distance/2, 0,             0                        );
            TopSprite.transform.localPosition       = new Vector3(0,              0 + distance/2, 0                        );
            RightSprite.transform.localPosition    = new Vector3(0 + distance/2, 0,             0                        );
            BottomSprite.transform.localPosition   = new Vector3(0,              0 - distance/2, 0                        );
        }
    }

    /// <summary>
    /// 函数作用:设置准星
    /// </summary>
    /// <param name="vType"></param>
    /// <param name="vDistance"></param>
    /// <param name="vCrosshair"></param>
    public void SetCrosshairValue(CrosshairColorType vType, float vDistance, bool vCrosshair)
    {
        // Sprites are reassigned only on a type change; distance and the flag are stored on every
        // call.
        if (this._type != vType)
        {
            this._type = vType;
            int index = 0;

            if (_type == CrosshairColorType.White)
            {
                index = 0;
            }
            if (_type == CrosshairColorType.Red)
            {
                index = 1;
            }
			LeftSprite.spriteName = nameList[index];
			TopSprite.spriteName = nameList[index];
			RightSprite.spriteName = nameList[index];
			BottomSprite.spriteName = nameList[index];
			
			int centerIndex = index + 2;
			CenteredSprite.spriteName = nameList[centerIndex];
        }
        distance = vDistance;
        crosshair = vCrosshair;
    }

}
