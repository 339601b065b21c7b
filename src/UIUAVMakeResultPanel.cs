/*
 * Shows the results of a make request. InitDate raises the panel's depth and restarts the effect
 * with its sound. It then replaces any earlier entries under Grid with one
 * UIUAVMakeResultPanelItem per result, shows the circle sprites only when there is more than one
 * result, and repositions the grid. Invoke_Close hides the effect and panel and tells the make
 * controller.
 */
using UnityEngine;
/// <summary>
/// 无人机合成展示结果
/// </summary>
public class UIUAVMakeResultPanel : MonoBehaviour
{
    public UIGrid Grid;
    public UAVAttribute UAVAttributePanel;
    public GameObject GoodsPrefab;//info
    public GameObject[] sprite;  // 圆圈
    [SerializeField]
    GameObject ExpEffect;

    public void InitDate(MsgUavMake msg)
    {
        gameObject.GetComponent<UIPanel>().depth = 105;// 提高深度让UI显示在最前面
        gameObject.SetActive(true);

        // Turning the effect off and back on restarts it for each new result.
        ExpEffect.gameObject.SetActive(false);
        UITools.PlaySound(ExpEffect);
        ExpEffect.gameObject.SetActive(true);

        GoodsPrefab.gameObject.SetActive(false);
        // Each call removes earlier result items under Grid before adding new ones.
        for (int c = Grid.transform.childCount - 1; c >= 0; c--)
        {
            Transform child = Grid.transform.GetChild(c);
            // The template stays under Grid and is skipped, so it can be cloned again.
            if (child == GoodsPrefab.transform) continue;
            // The child is detached first because Destroy takes effect at the end of the frame,
            // and Reposition would otherwise still lay it out.
            child.SetParent(null, false);
            Destroy(child.gameObject);
        }
        for (int i = 0; i < msg.listCount; i++)
        {
            UIUAVMakeResultPanelItem item = ((GameObject)Instantiate(GoodsPrefab.gameObject)).GetComponent<UIUAVMakeResultPanelItem>();
            item.transform.SetParent(Grid.transform, false);
            item.gameObject.SetActive(true);
            item.InitDate(msg.MakeDatalist[i].MakeId, msg, i);
        }
        for (int i = 0; i < sprite.Length; i++)
        {
            // With one result the circles are hidden, and with two or more they are shown.
            sprite[i].SetActive(msg.listCount > 1 ? true : false);
        }// 大于1 圆圈启用
        Grid.enabled = true;  // 装备格子启用
        Grid.Reposition();

    }
    public void Invoke_Close()
    {
        ExpEffect.gameObject.SetActive(false);
        gameObject.SetActive(false);
        WinUAV.Inst.UavMakeCtrl.Invoke_close();
    }
}
