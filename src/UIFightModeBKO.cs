using UnityEngine;

/// <summary>
/// HUD of the "Bko" mode: the team-kill HUD on its own view.
/// </summary>
public class UIFightModeBKO : UIFightModeATH
{
    public static new GameObject Load(GameObject root)
    {
        GameObject go = Resources.Load("Hud/UIFightComponent/UIFightMode/UIFightModeBKO", typeof(GameObject)) as GameObject;
        go = Instantiate(go) as GameObject;
        go.transform.parent = root.transform;
        ExpandTools.Reset(go.transform);
        return go;
    }
}
