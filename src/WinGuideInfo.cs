using UnityEngine;

/// <summary>
/// Shows one direction arrow for a tip; the info text is not applied here.
/// </summary>
public class WinGuideInfo : MonoBehaviour {
    public UISprite right;
    public UISprite left;
    public UISprite botton;
    public UILabel tipLabel;

	// Use this for initialization
	void Start () {
	
	}
    /// <summary>
    /// 初始化数据
    /// </summary>
    /// <param name="info">字符串匹配</param>
    /// <param name="dicValue">0：不显示箭头；1：右；2：左；3：底</param>
    public void InitData(string info, int dicValue) {
        SetDic(dicValue);
    }

    /// <summary>
    /// 设置方向
    /// </summary>
    /// <param name="dicValue"></param>
    private void SetDic(int dicValue) {
        // Any value other than 1 to 3, including 0, hides all three arrows.
        right.gameObject.SetActive(dicValue == 1 ? true : false);
        left.gameObject.SetActive(dicValue == 2 ? true : false);
        botton.gameObject.SetActive(dicValue == 3 ? true : false);
    }
}
