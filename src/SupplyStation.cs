/*
 * Map pickup that refills ammunition. When the main role enters, it resets the main and secondary
 * weapons in the first player's weapon cache and hides its effect and collider. It shows them
 * again after a random 20 to 29 seconds.
 */
using UnityEngine;
using Combat;
using Combat.Data;
using Combat.Enum;

public class SupplyStation : MapItemBase
{
    private int _interval = 0;
    
    private float _nextTime = 0;

    private bool _canShow = true;

    protected override void Start()
    {
        base.Start();
        collider.isTrigger = true;
    }

    protected override void Update()
    {
        base.Update();
        // Only a hidden station counts down. For example, picked up at 100 s with an interval of
        // 25, it reappears at 125 s.
        if (!_canShow && Time.time >= _nextTime)
        {
            ShowSelf();
        }
    }

    void OnTriggerEnter(Collider collider)
    {
        PveAIBase baseAI = collider.GetComponent<PveAIBase>();
        if (baseAI != null && PveAIManager.Instance.IsMainRole(baseAI.FightData.ownerID))
        {
            BulletSupply();
            HideSelf();
            // The int form of Random.Range excludes 30, so the wait is a whole number from 20 to
            // 29.
            _interval = UnityEngine.Random.Range(20, 30);
            _nextTime = Time.time + _interval;
        }
    }

    private void ShowSelf()
    {
        _canShow = true;
        _fx.SetActive(true);
        collider.enabled = true;
    }

    private void HideSelf()
    {
        _canShow = false;
        _fx.SetActive(false);
        collider.enabled = false;
    }
    /// <summary>
    /// 补充子弹
    /// </summary>
    private void BulletSupply()
    {
        PlayerWponCache wepl = CombatTool.firstCache;
        // Without a cache nothing is reset and no OnBullet broadcast is sent.
        if (CombatTool.firstCache != null)
        {
            FightRunData wpn = wepl.GetWeaponAtHand(wepl.GetWponByWponSoft(WponSoft.Main));
            if (wpn != null)
            {
                wpn.Reset();
            }

            wpn = wepl.GetWeaponAtHand(wepl.GetWponByWponSoft(WponSoft.Secondary));
            if (wpn != null)
            {
                wpn.Reset();
            }
            EventNotify.Broadcastmsg((int)ENotifyIndex.OnBullet);
        }
    }
}
