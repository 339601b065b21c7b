/*
 * Two settings numbered by declaration order: FUI_PVP is 0 and FUI_PVE is 1.
 */
using System;

[Serializable]
public enum GameFightUiSettingType
{
    FUI_PVP,
    FUI_PVE
}
