using System;
using UnityEngine;

/// <summary>
/// 图片展示活动
/// </summary>
public class ActivityPicPanel : ActivityPanelBase
{
    public UITexture Background;
    public System.Collections.Generic.List<UILabel> LabList;
    public override void Init(DataActivity data)
    {

        AnnouncementData announcedata = null;
        announcedata = XmlsManager.Inst._announceData.getDataById(data.groundId);
        if (announcedata != null)
        {
            Texture texture = (UnityEngine.Texture)AssetCache.Inst.LoadAsset(AssetType.MATERIAL, announcedata.picturename);
            // Labels are filled only when the picture loads.
            if (texture != null)
            {
                Background.mainTexture = texture;

                // The description is split on '|' and one part goes to each label; parts beyond
                // the labels in LabList are not shown.
                string[] ss = announcedata.des.Split('|');

                for (int i = 0; i < ss.Length && i < LabList.Count; i++)
                {
                    LabList[i].text = ss[i];
                }
            }
        }

        base.Init(data);
    }
}
