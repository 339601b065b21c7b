/*
 * Shows the occupy-point state of the match: which team holds the point, a three-step capture bar,
 * both team scores and short tips. Events 118 to 121, registered in Init after the base setup,
 * each drive one of these. Each handler reads its payload by position. The tips go through
 * SetPromptTextComm, which blanks the label two seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Combat.Data;
using Combat.Enum;
using Combat.Controller;
using Combat.Game;
using Fighting;


public class UIFightModeOcc : UIFightModeATH
{
	public GameObject mOccupyBar;
	public UILabel barTeamA;
	public UILabel barTeamB;
	public UISprite mOccupyTeam;
	public UISprite mOccupyStep1;
	public UISprite mOccupyStep2;
	public UISprite mOccupyStep3;
	public UILabel tipsText;

	public int currOccTeam = 0;
    public GameObject BuffManagerPrefab;
	
	public static int currOccIsShow = 0;

    /// <summary>
    /// One-shot flags that allow the threshold tip once per team. Nothing in this class resets
    /// them.
    /// </summary>
    bool isShowOccTeamAScore = false;
    bool isShowOccTeamBScore = false;

	public override void Init(GameObject ctrlRoot)
	{
		base.Init(ctrlRoot);

        EventNotify.Add<int>((ushort)118, REFRESH_OccupyTeam);
        EventNotify.Add<object[]>((ushort)119, REFRESH_OccupyTeamBar);
        EventNotify.Add<object[]>((ushort)120, REFRESH_OccupyTeamScore);
		EventNotify.Add<object[]>((ushort)121, REFRESH_OccupyPoint);
	}
	
	public void REFRESH_OccupyTeam(int occTeam)
	{
		currOccTeam = occTeam;

        // Any team value above 0 announces a capture, and the prompt wording depends on whether
        // the value equals the local team cast to a byte.
        if (currOccTeam > 0)
        {
            string teamName = string.Empty;
            if (currOccTeam == (byte)PhotonTool.round.selfTeam)
            {
                teamName = LanguageManager.GetText("FIGHT_TIP_MODEOCC_1");
            }
            else
            {
                teamName = LanguageManager.GetText("FIGHT_TIP_MODEOCC_2");
            }
            string format = string.Format(LanguageManager.GetText("FIGHT_TIP_MODEOCC_3"), teamName);
            SetPromptTextComm(format);
        }

		// A team value of 0 cancels a pending hide and shows the bar with all steps cleared.
		// Values 1 and 2 set the team sprite and hide the bar after 0.2 seconds. The hide is
		// started by name, so StopCoroutine by name can cancel it.
		if (occTeam == 0) 
		{
			mOccupyTeam.spriteName = "mult_word_zdz";
			StopCoroutine("coHideOccupyBar");
            mOccupyBar.SetActive(true);
			mOccupyStep1.gameObject.SetActive(false);
			mOccupyStep2.gameObject.SetActive(false);
			mOccupyStep3.gameObject.SetActive(false);
		}
		else if (occTeam == 1) 
		{
			mOccupyTeam.spriteName = "mult_word_swz";

            StartCoroutine("coHideOccupyBar", 0.2f);
		}
		else if (occTeam == 2)
		{
			mOccupyTeam.spriteName = "mult_word_phz";

            StartCoroutine("coHideOccupyBar", 0.2f);
		}
	}

    IEnumerator coHideOccupyBar(float time)
    {
        yield return new WaitForSeconds(time);
        mOccupyBar.SetActive(false);
    }
    
	public void REFRESH_OccupyTeamBar(object[] data)
	{
        // The bar is shown again on every progress event, but a hide still pending from
        // REFRESH_OccupyTeam will hide it once its delay ends.
        mOccupyBar.SetActive(true);

		int occb_team = (int)data [0];
		int occb_int = (int)data [1];
		
		// Team 1 uses the blue step sprites and team 2 the red ones. Any other value keeps the
		// previous sprites.
		if (occb_team == 1)
		{
			mOccupyStep1.spriteName = "batt_6_progress_blue_qd";
			mOccupyStep2.spriteName = "batt_6_progress_blue_qd";
			mOccupyStep3.spriteName = "batt_6_progress_blue_qd";
		}
		else if (occb_team == 2) 
		{
			mOccupyStep1.spriteName = "batt_6_progress_red_qd";
			mOccupyStep2.spriteName = "batt_6_progress_red_qd";
			mOccupyStep3.spriteName = "batt_6_progress_red_qd";
		}
		
		// The step count lights that many segments, for example 2 shows steps 1 and 2. A value
		// outside 0 to 3 leaves the segments unchanged.
		if (occb_int == 0) 
		{
			mOccupyStep1.gameObject.SetActive(false);
			mOccupyStep2.gameObject.SetActive(false);
			mOccupyStep3.gameObject.SetActive(false);
		}
		else if (occb_int == 1) 
		{
			mOccupyStep1.gameObject.SetActive(true);
			mOccupyStep2.gameObject.SetActive(false);
			mOccupyStep3.gameObject.SetActive(false);
		}
		else if (occb_int == 2) 
		{
			mOccupyStep1.gameObject.SetActive(true);
			mOccupyStep2.gameObject.SetActive(true);
			mOccupyStep3.gameObject.SetActive(false);
		}
		else if (occb_int == 3) 
		{
			mOccupyStep1.gameObject.SetActive(true);
			mOccupyStep2.gameObject.SetActive(true);
			mOccupyStep3.gameObject.SetActive(true);
		}
	}
	
	private void SetPromptTextComm(string promptText)
	{
		tipsText.text = promptText;
		Invoke ("ClearWaitText", 2);
	}
	
	void ClearWaitText() 
	{
		tipsText.text = string.Empty;
	}
	
	public void REFRESH_OccupyTeamScore(object[] data)
	{
		int teamAScore = (int)data [0];
		int teamBScore = (int)data [1];
		
		barTeamA.text = string.Empty + teamAScore;
		barTeamB.text = string.Empty + teamBScore;

        // The tip fires only when a score equals exactly 80. A score that goes from 79 to 81 never
        // shows it.
        if (!isShowOccTeamAScore && teamAScore == 80)
        {
            isShowOccTeamAScore = true;
            string teamName = UIFightGlobalBroadcast.GetColoredTeamName(FightTeam.TeamA);
            string format = string.Format(LanguageManager.GetText("FIGHT_TIP_MODEOCC_4"), teamName);
            SetPromptTextComm(format);
        }

        if (!isShowOccTeamBScore && teamBScore == 80)
        {
            isShowOccTeamBScore = true;
            string teamName = UIFightGlobalBroadcast.GetColoredTeamName(FightTeam.TeamB);
            string format = string.Format(LanguageManager.GetText("FIGHT_TIP_MODEOCC_4"), teamName);
            SetPromptTextComm(format);
        }
	}
	
	public void REFRESH_OccupyPoint(object[] data)
	{
        string promptText = LanguageManager.GetText("FIGHT_TIP_MODEOCC_5");
        SetPromptTextComm(promptText);
	}

	public static GameObject Load(GameObject root)
	{
		// Loads the mode prefab from Resources, places the copy under root and calls Reset on its
		// transform.
		var instance = Resources.Load("Hud/UIFightComponent/UIFightMode/UIFightModeOCC", typeof(GameObject)) as GameObject;
		instance = (GameObject)GameObject.Instantiate(instance);
		instance.transform.parent = root.transform;
		instance.transform.Reset();
		return instance;
	}

}
