/*
 * Drives a bot's shooting in the online mode from fire orders passed in by target id. StartFire
 * stores the target and an exact-aim flag, looks the target up, and asks the online bot to turn
 * toward it; the rotation callback sets the firing flag. Update then calls Fire once for each
 * pending shot and broadcasts stop-move when the count runs out. Fire sends stop-move and fire
 * notifications, shows the muzzle flash, takes a pooled bullet at the weapon's fire point and
 * pushes it at the target.
 */
using System;
using UnityEngine;
using Fighting;

public class BOTFightController_Online: BOTFightController
{
    private int _fireCount = 0;
    private bool _firing = false;
    private float _nextFireTime = 0;
    private Combat.Controller.BasicController _enemyTarget;
    private bool _timer = false;
    private float angle = 0;
    private bool _fireAt = false;
    private float _turnTime = 0.5f;
    
    public BOTFightController_Online(BOTBase bot):base(bot)
    {

    }

    public override void Update()
    {
        if (_firing && _fireCount > 0)
        {
            Fire(_enemyTarget.position);
            // Update fires at most one shot per frame, so a count of 1 from StartFire gives
            // exactly one shot per order.
            _fireCount--;
            if (_fireCount <= 0)
            {
                _firing = false;
                _bot.notify.broadcast((ushort)ENTITY_NOTIFY.STOP_MOVE);
            }
        }
    }

    public void Fire(Vector3 targetPos)
    {
        _bot.notify.broadcast((ushort)ENTITY_NOTIFY.STOP_MOVE);
        _bot.notify.broadcast((ushort)ENTITY_NOTIFY.FIRE);

        //武器枪口闪光
        _wponCtrl.ShowFireEffect();

        // The weapon skin is fetched from the current gun form on every shot, and its fire point
        // is where the bullet appears.
        Combat.SkinMgr.Model.CombatSkinWpon wponObj = _bot._thirdSkin.LoadWpon(_wponCtrl.GunData.curForm.form) as Combat.SkinMgr.Model.CombatSkinWpon;
        Transform firePoint = wponObj.firePoint;
        GameObject bullet = Pool.Inst.Instantiatego(Pool.PrefabType.BULLET, "bullet1", firePoint.position, Quaternion.identity);
 
        // A failed pool fetch skips the bullet, but the sound below still plays.
        if(bullet)
        {
            BaseBullet baseBullet = bullet.GetComponent<BaseBullet>();
            if (_fireAt)
            {
                // Exact aim targets 1.4 units above the target's transform position.
                baseBullet.AddForce(_enemyTarget.transform.position + new Vector3(0, 1.4f, 0), null, false);
            }
            else
            {
                // Inexact aim adds a random offset of up to 0.3 on x and on z, so the shot can
                // land up to about 0.42 units off horizontally.
                baseBullet.AddForce(_enemyTarget.transform.position + new Vector3(UnityEngine.Random.Range(-0.3f, 0.3f), 1.4f, UnityEngine.Random.Range(-0.3f, 0.3f)), null, false);
            }
        }
        
        _bot.Source.PlayOneShot(_bot.Source.clip);
    }

    public void StartFire(int targetId, bool fireAt)
    {
        // Each order queues one shot.
        _fireCount = 1;
        _fireAt = fireAt;
        _enemyTarget = Combat.Controller.BasicController.Get(targetId);
        // With no target found, the method returns before the rotation, so the firing flag is not
        // set here.
        if(_enemyTarget == null)
        {
            return;
        }
        Vector3 rotateDest = _enemyTarget.transform.position - _bot.transform.position;
        (_bot as BOTBase_Online).Rotate(rotateDest, delegate
        {
            _firing = true;
        });
    }

}
