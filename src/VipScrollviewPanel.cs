/*
 * Drives a centered VIP level scroll list whose children are named by level number, and shows the
 * centered level's picture in LvSprite. Start hooks the center callback. After 0.2 s it centers on
 * the player's current level, or on 1 when that level is 0 or below.
 */
using UnityEngine;
using System.Collections;

public class VipScrollviewPanel : MonoBehaviour
{
	public UIGrid VipGrid;
	public UISprite LvSprite;

	private int select = -1;
    private int maxVipLevel = -1;
	void Start()
	{
		InitInformation();
		StartCoroutine(showPlayerChooseGunGroups());
	}

	IEnumerator showPlayerChooseGunGroups()
	{
		yield return new WaitForSeconds(0.2f);
        int groupPos = ProxyVip.Instance.CurVipLevel <= 0 ? 1 : ProxyVip.Instance.CurVipLevel;
        Transform chooseTransform = VipGrid.transform.FindChild(groupPos.ToString());
		VipGrid.GetComponent<UICenterOnChild>().CenterOn(chooseTransform);
	}

	private void CenterOnChildCallback(GameObject go)
	{
		select = int.Parse(go.name);
        select = select < 0 ? 1:select;
        // Example with maximum 10: the name 12 clamps to level 10. That data's level differs from
        // 12, so the sprite keeps its previous picture.
        int level = CheckMaxLevel(select);
        Vip data = XmlsManager.Inst.vip.getDataByLevel(level);
		if (data != null && data.level == select)
		{
			LvSprite.spriteName = data.vippic1;
		}
	}

	private void InitInformation()
	{
		VipGrid.GetComponent<UICenterOnChild>().onCenter = CenterOnChildCallback;
		VipGrid.enabled = true;
	}

    /// <summary>
    /// 大于最大等级，返回最大等级数
    /// 小于0，则等级为0
    /// </summary>
    private int CheckMaxLevel(int useLevel)
    {
        if (maxVipLevel == -1)
        {
            maxVipLevel = XmlsManager.Inst.vip.maxVipLevel;
        }
        if (useLevel < 0)
        {
            return 0;
        }

        if (useLevel < maxVipLevel)
        {
            return useLevel;
        }
        return maxVipLevel;
    }
}
