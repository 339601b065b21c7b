/*
 * Dropped weapon or C4 that falls along a parabola until it lands. Once grounded, it dispatches
 * event "55" when the local player comes within 1.7 units and "56" when the player moves away. A
 * C4 broadcasts its marker position every physics step and hides the marker when disabled. Other
 * drops destroy themselves after a timeout unless told not to. FixedUpdate does nothing until
 * AddForce or BroadcastC4 sets self.
 */
using System.Collections;
using System.Collections.Generic;
using Combat.Data;
using Combat.Drop.Wpon;
using Fighting;
using UnityEngine;

public class WeaponItem : MonoBehaviour
{
    public int ordeId;
    private bool isc4 = true;     //是否是c4
    private object[] data = null;
    public Parabola parabola = new Parabola();

    /// <summary>
    /// Passing isDestroy false keeps a non-C4 drop in place indefinitely.
    /// </summary>
    public void AddForce(Vector3 velocity, bool c4, bool isDestroy = true)
    {
        if (self == null)
            self = transform;
        isc4 = c4;
        if (!isc4 && isDestroy)
            StartCoroutine(AutoDestory());

        parabola.AddForce(velocity, 0.15f, false);
    }

    public void ShowPickIcon()
    {
        FightEventManager.Instance.DispatchEvent("55", new object[] { ordeId });
        GuideManager.Inst.RunStepEnd();
    }

    void BroadcastC4(bool hide)
    {
        if (self == null)
            self = transform;
        self.TransformDirection(new Vector3(0.07f, 0.07f, 0.12f));
        FightPlayerData selfData = FightPlayerDataManager.Inst.GetPlayer(PhotonNetwork.player.ID);
        // Falls back to TeamA when the local player has no data.
        FightTeam team = selfData == null ? FightTeam.TeamA : selfData.team;
        EventNotify.Broadcastmsg<bool, FightTeam, Vector3>((ushort)BroadcastEvent.SHOW_C4, hide, team, self.TransformPoint(new Vector3(0.07f, 0.3f, -0.12f)));
    }

    IEnumerator AutoDestory()
    {
        // Drops last 10 seconds, or 20 in Bot mode, and then emit "56" so any pick-up icon closes.
        int second = 10;
        if (PhotonTool.lastRoomData.gameMode == "Bot")
            second = 20;
        yield return new WaitForSeconds(second);
        FightEventManager.Instance.DispatchEvent("56", new object[] { ordeId });
        Destroy(gameObject);
    }

    private void FixedUpdate()
    {
        if (self == null)
            return;
        if (isc4)
            BroadcastC4(false);
		if (parabola.ground) 
        {
            FightPlayerData data = FightPlayerDataManager.Inst.GetSelf();
            if (data != null)
            {
                float dist = (data.position - self.position).magnitude;
                // The one-element event array is built once and reused on every dispatch.
                if (this.data == null)
                    this.data = new object[] { ordeId };
                if (!isEnter && dist < 1.7f)
                {
                    isEnter = true;
                    FightEventManager.Instance.DispatchEvent("55", this.data);
                }
                else if (dist > 1.7f)
                {
                    isEnter = false;
                    FightEventManager.Instance.DispatchEvent("56", this.data);
                }
            }            
            return;
		}
		// Still airborne: moves by the parabola's step for this frame.
		self.position += parabola.GetDeltaVelocity(self.position);
    }

    /// <summary>
    /// Also runs when the object is destroyed, so the C4 marker is hidden and "56" is always sent.
    /// </summary>
    private void OnDisable()
    {
        if (isc4)
            BroadcastC4(true);
        FightEventManager.Instance.DispatchEvent("56", new object[] { ordeId });
    }

    bool isEnter = false;
    Transform self;
}
