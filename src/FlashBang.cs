/*
 * Detonates a flash grenade. Kill spawns the blast effect and, only on the thrower's client, finds
 * each live player in range with a clear line of sight. Each one gets a blinding effect whose
 * length shrinks with distance and depends on whether they face the blast. The local player is
 * told through a local event, others through a network broadcast, and the grenade object is
 * destroyed in every case.
 */
using UnityEngine;
using System.Collections.Generic;
using Combat;
using Combat.Data;
using Combat.Controller;
using FightController = Combat.Controller.FightController;
using Fighting;

public class FlashBang : Projectile
{
    private float _adjustDamage = 0f;			                // 經計算後的的傷害
    private float _fallOff = 1f;					            // 強度的衰減量

    /// <summary>
    /// Overwritten for each victim before sending, so these starting values are never sent.
    /// </summary>
    float _fadeDuration =5.0f;
    float _fadeHoldTime =1.0f;

    protected override void Kill(){
		
		if (explosion == null) {
			explosion = Resources.Load("Prefabs/effect/" + pef.blastanimation) as GameObject;
		}
		_bomb = Instantiate(explosion, transform.position, rotation) as GameObject;
		Destroy(_bomb, 3.0f);
		if(isMine)
		{
            Vector3 effectPos = transform.position;
            // In these modes a TeamB thrower blinds no one; the grenade is simply destroyed.
            if (PhotonTool.lastRoomData.gameMode == "Inf" || PhotonTool.lastRoomData.gameMode == "Vinf"){
                FightPlayerData player = CombatTool.playerCache.GetPlayer(PhotonNetwork.player.ID);
                if (player != null && player.team == FightTeam.TeamB)
                { 
                    Destroy(gameObject);
                    return;
                }
            }
            // Intensity falls linearly to zero at range: damage 6 and range 12 give 0.5 per unit.
            _fallOff = damage / range;
            List<BasicController> allPlayer = BasicController.allPlayer;
            int playerCount =allPlayer.Count;
            Collider[] cols = Physics.OverlapSphere(effectPos, range, 394240);
            //当前玩家已利益过
            List<BasicController> added = new List<BasicController>();
            for (int i = 0; i < cols.Length; i++)
            {
                // The local player counts through any collider; other players count only through a
                // collider whose name contains Head.
                BasicController u = cols[i].transform.root.GetComponent<BasicController>();
                //跳过非Controller对象 并且 不是头部    
                if (u == null || (u != CombatTool.first && !cols[i].name.Contains("Head")))
                {
                    continue;
                }             
                //当前玩家已受益则跳过   
                if(added.Contains(u)){
                    continue;
                }                
                added.Add(u);     
                // 取得玩家資料
                FightPlayerData player = CombatTool.playerCache.GetPlayer(u.ID);
                // 若玩家死掉或已輔助（無敵）則pass
                if (player == null || player.isDead || player.god)
                {
                    continue;
                }
                Transform victim = null;
				// The blast is judged from the victim's scene camera rather than the body; the
				// cast requires a FightController.
				victim =((FightController)u).look.scenecamera.transform;
                //检测区域内玩家不可见
                if(Physics.Linecast(effectPos,victim.position,out hit,256)){
                    continue;
                }                   
                // In the example, a victim 4 units away gets 6 - 4 * 0.5 = 4.
                _adjustDamage = damage - Vector3.Distance(effectPos, victim.position) * _fallOff;
                //从玩家指向爆炸中心的向量
                Vector3 direction = (effectPos - victim.position).normalized;
                // A victim beyond range is skipped and the remaining players are still checked.
                if (_adjustDamage < 0)
                {
                    _adjustDamage = 0f;
					continue;
                }
                float dotValue = 0;

                dotValue = Vector3.Dot(direction, victim.forward);
                // Facing the blast (dot >= 0), 4 gives a fade of 12 and a hold of about 2.67;
                // facing away, it gives a fade of 3 and a hold of 0.
                if (dotValue >= 0)
                {
                    _fadeDuration = _adjustDamage * 3;
                    _fadeHoldTime = _adjustDamage / 1.5f;
                }
                else
                {
                    _fadeDuration = _adjustDamage * 3 / 4;
                    _fadeHoldTime = 0f;
                }
				
                // Payload order: fade duration, hold time, victim ID, then a constant 1.
                object[] objParam = new object[4];
                objParam[0]= _fadeDuration;
                objParam[1]= _fadeHoldTime;
                objParam[2]= u.ID;
                objParam[3]= 1f;
                
                if (u == CombatTool.first)
                {
                    EventNotify.Broadcastmsg(EventName.onRecvFlashEvent, objParam);
                }
                else
                {
					CombatTool.first.notify.broadcast(FightEvent.NetIsBlind,objParam);                    
                }
            }
		}
		
		// Remove the grenade
		Destroy(gameObject);
	}
    
	protected void FlashCalculate(){
	}


}
