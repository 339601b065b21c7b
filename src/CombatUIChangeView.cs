/*
 * UI handler that toggles the current target's FightController between first- and third-person
 * control. Each toggle updates the static type, the controller mode, the observer camera state and
 * the look cameras together. First person enables the scene and weapon cameras and disables the
 * observer camera; third person does the reverse.
 */
using UnityEngine;
using Combat.Controller;
using Combat.Enum;

public class CombatUIChangeView : MonoBehaviour
{
    /// <summary>
    /// Static, so shared by all instances; it starts as Third.
    /// </summary>
    public static ViewerType type = ViewerType.Third;
    public void ChangeViewMode()
    {
        // Searches the scene on every call.
        CombatViewerManager _viewMgr = FindObjectOfType<CombatViewerManager>();
        FightController targetCtrl = (FightController)_viewMgr.targert;
        if (targetCtrl == null)
            return;

        if (targetCtrl.ctrlMode == CtrlMode.First)
        {
            type = ViewerType.Third;
            targetCtrl.ctrlMode = CtrlMode.Third;
            targetCtrl.viewer.SetObCameraState(ViewerType.Third);
            if (targetCtrl != null)
            {
                targetCtrl.look.scenecamera.enabled = false;
               
                if (targetCtrl.look.wponcamera != null)
                    targetCtrl.look.wponcamera.enabled = false;
            }
        }
        else if(targetCtrl.ctrlMode == CtrlMode.Third)
        {
            if (targetCtrl != null)
            {
                targetCtrl.look.scenecamera.enabled = true;
               
                if (targetCtrl.look.wponcamera != null)
                    targetCtrl.look.wponcamera.enabled = true;
            }
            type = ViewerType.First;
            targetCtrl.ctrlMode = CtrlMode.First;
            targetCtrl.viewer.SetObCameraState(ViewerType.First);
        }
    }
}
