using UnityEngine;

/// <summary>
/// HUD of the "Bighead" mode: the team-kill HUD on its own view.
/// </summary>
public class UIFightModeBigHead : UIFightModeATH
{
    public static new GameObject Load(GameObject root)
    {
        GameObject go = Resources.Load("Hud/UIFightComponent/UIFightMode/UIFightModeBigHead", typeof(GameObject)) as GameObject;
        go = Instantiate(go) as GameObject;
        go.transform.parent = root.transform;
        ExpandTools.Reset(go.transform);
        return go;
    }
}
