/*
 * Click handler for guide scenes. It hides the window named by the current guide data, hides the
 * local battle UI when a PvP instance exists, and then ends the guide step.
 */
using CSUI.Core;
using UnityEngine;

public class WinGuideClick : MonoBehaviour {
    // Use this for initialization
    void Start () {
        
    }
    
    void OnClick() {
        if (GuideManager.Inst.IsGuideScene() && GuideManager.Inst.GuideMsgManager.guideData != null) {
            //拿到隐藏的窗口的类型
            if (GuideManager.Inst.GuideMsgManager.guideData != null) {
                // guideData.des must be an exact HudType name. Otherwise Enum.Parse throws and the
                // step is not ended.
                HudType hudType = (HudType)System.Enum.Parse(typeof(HudType), GuideManager.Inst.GuideMsgManager.guideData.des);
                CSUI.Core.UIManager.GetInstance().HideWindow(hudType);
            }
            if(PhotonTool.pvp != null){
                //关掉本地战斗UI
                PhotonTool.pvp.guide.HideUIRoot();
            }
            GuideManager.Inst.RunStepEnd();
        }
    }
}
