/*
 * Tracks slow debuffs from each attacker, stored in movement.dicHitedSlowDebuffs as remaining
 * seconds. HitedSlow sets the attacker's entry to hs_dur/1000 and records the time of the first
 * hit when no entry is active. DoLateUpdate, run once per frame, counts every positive entry down
 * by the frame time. Once hs_cd/1000 seconds have passed since that first hit, it sets them all to
 * zero instead.
 */
using System.Collections.Generic;
using Fighting;
using UnityEngine;
/// <summary>
/// 此类由各种lateupdate类中调用
/// </summary>
public class HitedSlowManager
{
    private FightController controller;
    /// <summary>
    /// Set only when no entry is positive, so a chain of hits is timed from the first hit in the
    /// chain.
    /// </summary>
    private float lastHitedTime;
    FightMovement movement;
    Character curCharacter;

    public HitedSlowManager(FightController controller)
    {
        this.controller = controller;
        movement = controller.controller.movement;
        this.curCharacter = controller.skin.GetCurCharacter();
    }

    public Character _CurCharacter
    {
        get
        {
            // Reads the character from the skin on every access, so a changed character's
            // durations take effect at once.
            curCharacter = controller.skin.GetCurCharacter();
            return curCharacter;
        }
    }

    public void DoLateUpdate()
    {
        LateUpdateHitedSlowDebuffLeftTime();
    }

    public void HitedSlow(int atkerid)
    {
        if (GetHitedSlowBuffCount() == 0)
        {
            lastHitedTime = Time.time;
        }
        // For example, hs_dur 2000 sets this attacker's entry to 2 seconds, replacing any time it
        // had left.
        movement.SetValHitSlowDebuffs(atkerid, _CurCharacter.hs_dur / 1000f);
    }

    private void LateUpdateHitedSlowDebuffLeftTime()
    {
        // Keys are copied first so that the writes through SetValHitSlowDebuffs below happen
        // outside any enumeration of the dictionary.
        List<int> atkers = new List<int>();
        foreach (int attakerID in movement.dicHitedSlowDebuffs.Keys)
        {
            atkers.Add(attakerID);
        }

        if (_CurCharacter == null)
        {
            return;
        }
        // For example, with hs_cd 3000, a chain that started at time 10 has every entry zeroed on
        // the first frame after time 13.
        if (Time.time - lastHitedTime > _CurCharacter.hs_cd / 1000f)
        {
            for (int i = 0; i < atkers.Count; i++)
            {
                int key = atkers[i];
                if (movement.dicHitedSlowDebuffs[key] > 0)
                {                    
                    movement.SetValHitSlowDebuffs(key, 0);
                }
            }
           
        }
        else
        {
            for (int i = 0; i < atkers.Count; i++)
            {
                int key = atkers[i];
                if (movement.dicHitedSlowDebuffs[key] > 0)
                {
                    // An entry can drop below zero here; the > 0 checks then skip it on later
                    // frames.
                    movement.SetValHitSlowDebuffs(key, movement.dicHitedSlowDebuffs[key] - Time.deltaTime);
                }
            }
        }
        UpdateSpeedByHitSlowDebuff();
    }

    /// <summary>
    /// 获得速度降低debuff个数
    /// </summary>
    /// <returns></returns>
    private int GetHitedSlowBuffCount()
    {
        int i = 0;
        foreach (float leftTime in movement.dicHitedSlowDebuffs.Values)
        {
            if (leftTime > 0)
            {
                i++;
            }
        }
        return i;
    }

    private void UpdateSpeedByHitSlowDebuff()
    {
    }
}
