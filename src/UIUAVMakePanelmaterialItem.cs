/*
 * Shows one material needed to make a drone: its icon, quality background, name and a pre-built
 * count text in a colour the caller chooses. A click passes that colour and the item id to
 * callback. A propId of 0 or less hides the item and skips filling. Each widget is optional and is
 * skipped when not assigned.
 */
using UnityEngine;
/// <summary>
/// 无人机合成需要的合成材料
/// </summary>
public class UIUAVMakePanelmaterialItem : MonoBehaviour
{
    [SerializeField]
    UISprite Quality;
    [SerializeField]
    UISprite Image;
    [SerializeField]
    UILabel Name;
    [SerializeField]
    UILabel Count;
    public int Id=0;
    public Callback<Color,int> callback; // 回调函数
    /// <summary>
    /// Starts white and changes only when Count is assigned, so without Count the callback always
    /// receives white.
    /// </summary>
    Color color = Color.white;

    public void Init(int propId, string des,Color col)
    {
        Uibase uibase = new Uibase();
        EquipTool.GetUIBaseByID(propId, ref uibase);
        Id = propId;
        // The id is stored before the check, so a hidden item keeps its non-positive id.
        gameObject.SetActive(propId <= 0 ? false : true);

        if (propId <= 0)
        {
            return;
        }

        if (Count != null)
        {
            color = col;
            Count.color = col;  // 统计材料个数颜色材料是否足够
            Count.text = des;   // 统计材料个数
        }
        if (Name != null)
        {
            Name.text = UIHandle.GetWeaponQualityColor(uibase.quality, uibase.name);    // 材料名字
        }
        if (Image != null)
        {
            Image.atlas = UITools.UpdateAtlas(uibase.spriteid);
            Image.spriteName = uibase.spriteid;
            // Drone images skip MakePixelPerfect and keep their set size.
            if (uibase.type != CUSTOMTYPE.UAV)
            {
                Image.MakePixelPerfect();
            }
        }
        if (Quality != null)
        {
            Quality.spriteName = UIHandle.GetUAVAdvancedBackgroundColor(uibase.quality);    // 显示材料的颜色背景
        }
    }
    public void Invoke_Click()
    {
        if (callback != null)
        {
            callback(color, Id);//调用显示高亮边框点击事件  调用显示边框高亮
        }
    }

    public void Invoke_Close()
    {
        // Closing goes through the make-result controller.
        WinUAV.Inst.UavMakeResultCtrl.Invoke_Close();
    }
}
