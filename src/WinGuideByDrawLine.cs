/*
 * Adds a DrawLines component to the scene camera that draws white guide lines toward
 * GuideManager's line targets. In the advanced guide scene it also shows the pending move tip
 * once.
 */
using Combat.Data;
using Combat;
using UnityEngine;

public class WinGuideByDrawLine : MonoBehaviour {
    public DrawLines drawLines;
    public UILabel tipLab;
    // Use this for initialization
    void Start () {
        int num = GuideManager.Inst.lineTarget.Count;
        // With no line targets nothing is added, and drawLines keeps whatever value it had.
        if (num == 0) {
            return;
        }
        //拿到摄像机
        LookParameter _peekLight = CombatTool.first.notify.broadcastFun<LookParameter>((ushort)Combat.NOTIFYFUNC.BROADCAST_GETCAMERA);
        //在摄像机上加上Drawlines脚本组件
        drawLines = _peekLight.scenecamera.gameObject.AddComponent<DrawLines>();
        //初始化
        drawLines.InitDrawLine(_peekLight.scenecamera, Color.white, new Vector3(350.0f, 420.0f, 0.0f), GuideManager.Inst.lineTarget);
        if (tipLab != null && GuideManager.Inst.IsAdvancedGuideScene() && GuideManager.Inst.guidePartManager.partGuideData != null) {
            if (GuideManager.Inst.showMoveTip != string.Empty) {
                tipLab.text = GuideManager.Inst.showMoveTip;
            }
            // The tip is consumed here. It is cleared after being copied, and it is cleared even
            // when it was already empty.
            GuideManager.Inst.showMoveTip = string.Empty;
        }
    }

    void OnDestroy() {
        // Removes the DrawLines component that Start added to the camera.
        DestroyObject(drawLines);
    }
}
