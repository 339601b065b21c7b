/*
 * Draws each team's head count as two bar rows of up to eight players, with a dark bar over the
 * dead at the end of each row. SetTeamData stores a team's current and dead counts and calls
 * RefreshViewNew, which sizes and places the light and dark sprites for both teams. An older path
 * builds one prefab instance per player and darkens or hides them, sharing the count fields but
 * using its own object lists.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerNumberDisplayManager:BaseWin
{

	private GameObject TeamAPrefab;
	private GameObject TeamBPrefab;
	
	private Transform TeamAGameObject;
	private Transform TeamBGameObject;
	
	private int curDeadA = 0;
	private int curDeadB = 0;
	
	public UISprite TeamASprite_1_light;
	public UISprite TeamASprite_2_light;
	public UISprite TeamASprite_1_dark;
	public UISprite TeamASprite_2_dark;
	
	public UISprite TeamBSprite_1_light;
	public UISprite TeamBSprite_2_light;
	public UISprite TeamBSprite_1_dark;
	public UISprite TeamBSprite_2_dark;
	
	private List<GameObject> teamAList = new List<GameObject>();
	private List<GameObject> teamBList = new List<GameObject>();
	
	private int curTeamANumber = 16;
	private int curTeamBNumber = 16;
	
	/// <summary>
	/// Width in sprite units of one player on the bars drawn by RefreshViewNew.
	/// </summary>
	private int perW = 10;
	
	void Start()
	{
		// Dark bars are tinted black once at startup; later refreshes only change their size,
		// alpha and position.
		SetCollorBlack(TeamASprite_1_dark.gameObject);
		SetCollorBlack(TeamASprite_2_dark.gameObject);
		
		SetCollorBlack(TeamBSprite_1_dark.gameObject);
		SetCollorBlack(TeamBSprite_2_dark.gameObject);
	}
	
	void Update()
	{
	}
	
	//----------------------------------------------------------旧显示方法--------------------------------------
	
	private void InitTeamNumber(int TeamANumber, int TeamBNumber)
	{
		int i = -1;
		GameObject vObj;
		int vPositiveX;
		int vPositiveY;
		while((i = i + 1) < TeamANumber)
		{
			vObj = Instantiate(TeamAPrefab) as GameObject ;
			vObj.transform.parent = TeamAGameObject;
			// Slots step 8 units along x, leftward for team A and rightward for team B; indices 0
			// to 7 sit at y 6 and every later index at y -6.
			vPositiveX = -(i % 8) * 8;
			vPositiveY = ((i / 8 ) == 0) ? 6 : -6;
			vObj.transform.localPosition = new Vector3(vPositiveX,vPositiveY,0);
			vObj.transform.localScale = new Vector3(1,1,1);
			vObj.name = "TeamA_" + i;
			teamAList.Add(vObj);
		}
		i = -1;
		while((i = i + 1) < TeamBNumber)
		{
			vObj = Instantiate(TeamBPrefab) as GameObject;
			vObj.transform.parent = TeamBGameObject;
			vPositiveX = (i % 8) * 8;
			vPositiveY = ((i / 8 ) == 0) ? 6 : -6;
			vObj.transform.localPosition = new Vector3(vPositiveX,vPositiveY,0);
			vObj.transform.localScale = new Vector3(1,1,1);
			vObj.name = "TeamB_" + i;
			teamBList.Add(vObj);
		}
		RefreshView();
	}
	
	public void SetTeamData(string vTeam, int vCurNumber, int vDeadNumber)
	{
		// Negative dead counts are clamped to zero; a team name matching neither constant changes
		// no counts but still redraws.
		if(vDeadNumber < 0)
		{
			vDeadNumber = 0;
		}
		if(vTeam == RoomMultiplayerMenuStrs.TeamAName)
		{
			curDeadA = vDeadNumber;
			curTeamANumber = vCurNumber;
		}
		else if(vTeam == RoomMultiplayerMenuStrs.TeamBName)
		{
			curDeadB = vDeadNumber;
			curTeamBNumber = vCurNumber;
		}
		
		RefreshViewNew();
	}
	//改为下面的方法，容错更好
	private void RefreshViewNew()
	{
		int perValue = 1;
		//队伍A
		int leftA = curTeamANumber > 8 ? 8 : curTeamANumber;
		// The first row holds up to eight players and the second row the rest.
		int rightA = curTeamANumber > 8 ? (curTeamANumber - 8) : 0;
		// Dead players are taken from the end, so the first row only gets those the alive count
		// cannot fill. Example: 12 players and 5 dead give leftA 8, rightA 4, deadLeftA 8 - 7 = 1
		// and deadRightA 4, so widths 80, 40, 10 and 40, with the first dark bar moved to x -70
		// and the second to x 0.
		int deadLeftA = leftA - (curTeamANumber - curDeadA);
		deadLeftA = deadLeftA <= 0 ? 0 : deadLeftA;
		int deadRightA = curDeadA - deadLeftA;
		//亮右边
		TeamASprite_1_light.width = leftA == 0 ? (2 * perValue) : (leftA * perW);
		//透明
		TeamASprite_1_light.alpha = leftA == 0 ? 0 : 1;
		
		//下亮
		TeamASprite_2_light.width = rightA == 0 ? (2 * perValue) : (rightA * perW);
		// An empty bar keeps a width of 2 and is made fully transparent instead of being sized to
		// zero.
		TeamASprite_2_light.alpha = rightA == 0 ? 0 : 1;
		//右暗
		TeamASprite_1_dark.width = deadLeftA == 0 ? (2 * perValue) : (deadLeftA * perW);
		TeamASprite_1_dark.alpha = deadLeftA == 0 ? 0 : 1;
		//下暗
		TeamASprite_2_dark.width = deadRightA == 0 ? (2 * perValue) : (deadRightA * perW);
		TeamASprite_2_dark.alpha = deadRightA == 0 ? 0 : 1;

		//右暗
		TeamASprite_1_dark.transform.localPosition = new Vector3(-((leftA - deadLeftA) * perW),9,0);
		//下暗
		TeamASprite_2_dark.transform.localPosition = new Vector3(-((rightA - deadRightA) * perW),0,0);
		
		//队伍B
		int leftB = curTeamBNumber > 8 ? 8 : curTeamBNumber;
		// Team B uses the same arithmetic, but its dark bars are offset to positive x, mirroring
		// team A.
		int rightB = curTeamBNumber > 8 ? (curTeamBNumber - 8) : 0;
		int deadLeftB = leftB - (curTeamBNumber - curDeadB);
		deadLeftB = deadLeftB <= 0 ? 0 : deadLeftB;
		int deadRightB = curDeadB - deadLeftB;
		//亮右边
		TeamBSprite_1_light.width = leftB == 0 ? (2 * perValue) : (leftB * perW);
		TeamBSprite_1_light.alpha = leftB == 0 ? 0 : 1;
		
		//下亮
		TeamBSprite_2_light.width = rightB == 0 ? (2 * perValue) : (rightB * perW);
		TeamBSprite_2_light.alpha = rightB == 0 ? 0 : 1;
		//右暗
		TeamBSprite_1_dark.width = deadLeftB == 0 ? (2 * perValue) : (deadLeftB * perW);
		TeamBSprite_1_dark.alpha = deadLeftB == 0 ? 0 : 1;
		//下暗
		TeamBSprite_2_dark.width = deadRightB == 0 ? (2 * perValue) : (deadRightB * perW);
		TeamBSprite_2_dark.alpha = deadRightB == 0 ? 0 : 1;
		
		//右暗
		TeamBSprite_1_dark.transform.localPosition = new Vector3((leftB - deadLeftB) * perW,9,0);
		//下暗
		TeamBSprite_2_dark.transform.localPosition = new Vector3((rightB - deadRightB) * perW,0,0);
	}
	

	//改为上面的方法
	private void RefreshView()
	{
		ClearAllColor();
		//变暗
		int count = teamAList.Count;
		// Objects from the alive count up to curTeamANumber are darkened and any beyond it are
		// hidden. Example: 10 objects, 8 players and 3 dead darken indices 5 to 7 and hide 8 and
		// 9.
		int dark = curTeamANumber - curDeadA;
		if(dark < 0 )
		{
			dark = 0;
		}
		while(dark < count)
		{
			if(dark < curTeamANumber )
			{
				SetCollorBlack(teamAList[dark]);
			}
			else
			{
				teamAList[dark].SetActive(false);
			}
			dark = dark + 1;
		}
		
		dark = curTeamBNumber - curDeadB;
		if(dark < 0 )
		{
			dark = 0;
		}
		count = teamBList.Count;
		while(dark < count)
		{
			if(dark < curTeamBNumber)
			{
				SetCollorBlack(teamBList[dark]);
			}
			else
			{
				teamBList[dark].SetActive(false);
			}
			dark = dark + 1;
		}
	}
	//清除
	private void ClearAllColor()
	{
		int i = teamAList.Count;
		while((i = i - 1) > -1)
		{
			teamAList[i].SetActive(true);
			SetCollorClear(teamAList[i]);
		}
		
		i = teamBList.Count;
		while((i = i - 1) > -1)
		{
			teamBList[i].SetActive(true);
			SetCollorClear(teamBList[i]);
		}
	}
	
}
