/*
 * Saves the step's fireType to PlayerPrefs under the shoot-button key and sets the shoot flag true
 * only when fireType is 1. It then ends the step.
 */
using UnityEngine;
using Guide;
using NewRoom;
using CSUI;

public class SettingFireTypeBehaviour : GuideBehaviourBase
{
    GameFightUiManager _uiManager;

    public SettingFireTypeBehaviour(GuideConfig data) : base(data) { }

    public override void OnBehaviour()
    {

        bool isBoolShoot = _data.fireType == 1 ? true : false;
        PlayerPrefs.SetInt(SystemSetStaticData.ShootButtonType.ToString(), _data.fireType);
        SystemSetStaticData.PlayerSetIsShoot = isBoolShoot;
        GuideManager.Inst.RunStepEnd();
    }
}
