/*
 * Guide mode: round start only sets Playing, respawns the player and keeps firing and looking off,
 * without a round timer. After rebirth it runs the current guide step in guide scenes, and spawn
 * locking changes are ignored.
 */
using UnityEngine;
using Interface;
using Interface.Fight;

public class ModeGuide : BasicModelControl, IBasicModel
{
    public ModeGuide () { }

	public override void Init()
	{
		base.Init();
	}

	public override void OnGameStarFromServer(object[] data)
	{
		int time = (int)data[0];
		PhotonTool.roundState = RoundState.Playing;
		OnSelfReborn();
		ChangeFireMove(false, false);

		Fighting.FightController fire = NewRoom.RoomManager.Inst.ctrl;
		fire.lookat.pause = true;
	}

	public override void OnSetTeam(object[] data) {
		base.OnSetTeam(data);
	}
	public override void PlayerSelfRebornComplete()
	{
		base.PlayerSelfRebornComplete();
		if (GuideManager.Inst.IsGuideScene())
		{
			GuideManager.Inst.RunCurStepByMainScene();
		}
	}
	public override void ChangeSpawnedLocking(bool eFlag)
	{}
}
