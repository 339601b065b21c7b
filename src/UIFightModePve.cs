/*
 * Builds the PvE variant of the fight HUD. Load instantiates the prefab from Resources and parents
 * it under the given root. Init then registers refresh handlers for events 53 and 54 and
 * initialises the progress display, the player attributes, the controller and the achievement
 * panel.
 */
using UnityEngine;

public class UIFightModePve : UIFightModeATH
{
	public UIFightModePve() :base()
    {
	}

	public override void Init(GameObject ctrlRoot)
	{
        EventNotify.Add((ushort)53, RefreshFightProgress);
        EventNotify.Add((ushort)54, RefreshFightRoundTime);

        InitFightProgress();
        root = transform.parent;
        playerAtt.Init();
        uictrl = UIFightController.Load(ctrlRoot).GetComponent<UIFightController>();
        uictrl.Init();
        GameObject go = UIFightAchieve.Load(gameObject);
        achieve = go.GetComponent<UIFightAchieve>();
        achieve.Init();
        // vrCtrl holds the same controller instance as uictrl.
        vrCtrl = this.uictrl;
	}

	public static GameObject Load(GameObject root)
	{
        GameObject go = Resources.Load("Hud/UIFightComponent/UIFightMode/UIFightModePve", typeof(GameObject)) as GameObject;
        go = Object.Instantiate(go) as GameObject;
		go.transform.parent = root.transform;
        go.transform.Reset();

		return go;
	}

	public void SetKillCon( int count)
    {
		
		progress.lRound.text = count.ToString();
	}
}
