/*
 * Popup window shown when the fight guide starts. On Awake it turns the green pointer part on when
 * the running guide step has isPointer set to 1, and off in advanced guide scenes. Each time the
 * window is enabled, it waits two physics steps and then moves its effect onto the position of the
 * touch-move control.
 */
using UnityEngine;
using System.Collections;
using CSUI.Core;
using Photon;
using Broadcast;

/// <summary>
/// 开始进入战斗界面的引导弹窗
/// </summary>

public class WinBasicGuide : UIBaseWindow
{

    public GameObject greenPart;
    public GameObject effect;

    public override void InitWindowOnAwake()
    {
        windowData.windowType = UIWindowType.PopUp;
        windowData.HudName = LanguageManager.GetText(LanguageKey.WINGUIDETALK_PASS_INFO);

        // Core window data is set up before the base Awake initialisation runs.
        InitWindowCoreData();
        base.InitWindowOnAwake();
    }

    protected override void InitWindowCoreData()
    {
        base.InitWindowCoreData();
    }

    void Awake()
    {
        if (greenPart != null)
        {
            if (GuideManager.Inst.IsGuideRuning())
            {
                // Only isPointer 1 turns the pointer on; other values leave greenPart as it
                // already was.
                if (GuideManager.Inst.GuideMsgManager.guideData.isPointer == 1)
                {
                    greenPart.SetActive(true);
                }
            }
            else if (GuideManager.Inst.IsAdvancedGuideScene())
            {
                greenPart.SetActive(false);
            }
        }
    }

    void OnEnable()
    {
        StartCoroutine(Wait());
    }

    IEnumerator Wait()
    {
        // The effect is moved two fixed-update steps after the window is enabled, not at the
        // moment of enabling.
        yield return new WaitForFixedUpdate();
        yield return new WaitForFixedUpdate();
        if (effect != null)
        {
            effect.transform.position = PhotonTool.pvp.uimode.uictrl.touchMove.touchmoveObj.transform.position;
        }
    }
}
