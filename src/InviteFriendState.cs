/*
 * Tracks one invite's state with a countdown. Moving to a different non-Free state arms a 5-second
 * timer, Update drops the state back to Free when the timer runs out, and ChangeStateCallback
 * fires on every change.
 */
using UnityEngine;

public class InviteFriendState
{
    public InviteToBattleState State = InviteToBattleState.Free;
    public float CalTime;
    public Callback ChangeStateCallback;

    public InviteFriendState()
    {
        ChangeState(InviteToBattleState.Free);
        CalTime = 0f;
    }

    public void ChangeState(InviteToBattleState state)
    {
        // 拒绝后时间延长 5 秒
        if (state != InviteToBattleState.Free && State != state)
        {
            CalTime = 5f;
        }

        this.State = state;
        if (null != ChangeStateCallback) ChangeStateCallback();
    }

    public void Update()
    {
        if (State == InviteToBattleState.Free) return;
        CalTime -= Time.deltaTime;
        if (CalTime <= 0f)
        {
            CalTime = 0f;
            ChangeState(InviteToBattleState.Free);
        }
    }
}
