/*
 * Handles the in-fight settings window. On Start it adds a custom-UI button by copying the default
 * button and mirroring its position. It also offers returning to the game, leaving the room and
 * opening the custom UI editor.
 */
using UnityEngine;
using System.Collections;
using Broadcast;

/// <summary>
/// 战斗内设置
/// </summary>
public class FightSettingManager : BaseWin {

    public Transform winAskDo;
    private Transform m_winAskDo;
	
	public GameObject m_tab;

    public string vGameMode;
	
	private UIButton BtnCustomUI;

	public void Start  () {
        Transform t = base.gameObject.transform.Find("SetUp");
        if (t != null)
        {
            Transform btnCustom = t.Find("defaultBtn");
            // The copy gets the same parent and scale and the mirrored x position, so a default
            // button at x = -120 yields a custom button at x = 120.
            GameObject custom = Instantiate(btnCustom.gameObject) as GameObject;
            custom.transform.parent = btnCustom.parent;
            custom.transform.localPosition = new Vector3(-btnCustom.localPosition.x, btnCustom.localPosition.y, btnCustom.localPosition.z);
            custom.transform.localScale = btnCustom.localScale;
            BtnCustomUI = custom.GetComponent<UIButton>();                              //获取Button

            UILabel customLable = custom.GetComponentInChildren<UILabel>();
			customLable.text = LanguageManager.GetText("WINSETTING_TIP_CUSTOM");
			UIEventListener.Get(BtnCustomUI.gameObject).onClick = ShowCustomUI;  //自定义UI面板

            UIEventTrigger tigger = custom.GetComponent<UIEventTrigger>();
            if (tigger != null)
            {
                // The copied UIEventTrigger is removed so the default button's trigger actions do
                // not also fire from the copy.
                Destroy(tigger);
            }
		}
	}

    public void exitGame()
    {
        LeaveRoom();
    }
    IEnumerator Load()
    {
       
        // Raises Unity's background loading priority before starting the BattleToMainMenu load,
        // and the window destroys itself once the load has started.
        Application.backgroundLoadingPriority = ThreadPriority.High;
        AsyncOperation async = GameRunningData.Instance.LoadLevelAsync("BattleToMainMenu");
        Destroy(gameObject); 

        yield return async;
    }
    void LoadFinish()
    {
        StartCoroutine(Load());
    }


    /// <summary>
    /// 自定义UI按钮的Callback接口
    /// </summary>
	public void CustomBtnCallback()
	{
    }

    //玩家重生
    void SpawnPlayer(string teamName)
    {
    }

    public void returnToGame()
    {
        // The EXITGAME name is broadcast to listeners, then this window's own HUD is closed.
        Broadcast.BroadcastMsg.Instance.Broadcast(GameSystemSet.EXITGAME.ToString());
        HudManager.Instance.CloseHud(this.HudBase.HudType, true, false, false);
    }

    private void ShowCustomUI(GameObject clickObj)
	{
		// The settings HUD is closed before the custom UI is created and initialised.
		HudManager.Instance.CloseHud(HudType.WinSetting, true, false, true);
		winHotCustomUI temp = new winHotCustomUI();
        temp.Init();
        
	}
}
