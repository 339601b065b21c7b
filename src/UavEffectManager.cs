/*
 * Plays a UAV's firing effects when the notification registered under id 210 arrives, and fires
 * the shots it describes. FireBullet stores the payload and plays the fire sound and muzzle flash.
 * For the local owner it also plays a hit effect. It sets the shot interval and count, and the
 * owner rebroadcasts the payload. OnUpdate then calls Fire_Bullet once per elapsed interval until
 * the count runs out, and each shot reads the stored payload. Init and Clear add and release the
 * same listener.
 */
using UnityEngine;
using System;
using Combat;
using Combat.Controller;
using Combat.SkinMgr.Model;
using Combat.Enum;
using Fighting;

public class UavEffectManager : BasicCombatManager<int, int>
{
    private UavController _uav;
    private bool _pause;
    public MuzzleFlash muzzle_f;
    private float _fireTime;
    private float _fireInterval;
    private int _fireCount;
    private object[] _data;

    public UavEffectManager(UavController uav) 
    {
        _uav = uav;
    }

    public override bool pause
    {
        get { return _pause; }
        set { _pause = value; }
    }

    public override void Init(EventNotifyBase<ushort> notify, Callback<int, int> callback, CtrlMode mode)
    {
        base.Init(notify, callback, mode);

        _notify.add<object[]>(210, FireBullet);
    }

    /// <summary>
    /// The timer accumulates even with no shots pending, and FireBullet does not reset it, so the
    /// first shot of a new burst can come on the next frame. For example, with interval 0.1 and
    /// count 3, later shots follow each time more than 0.1 s has passed since the previous one,
    /// three shots in all.
    /// </summary>
    public void OnUpdate()
    {
        _fireTime += Time.deltaTime;
        if (_fireCount > 0 && _fireTime > _fireInterval)
        {
            Fire_Bullet();
        }
    }

    public override void Clear()
    {
        base.Clear();

        _notify.release<object[]>(210, FireBullet);
    }

    private void Fire_Bullet()
    {
        if (_data == null || _data.Length == 0)
        {
            return;
        }

        _fireTime = 0f;
        _fireCount--;

        GameObject effect = null;
        BaseBullet bullet = null;


        // The spawn point jitters by up to ±0.25 on X and Z, and by -2.5 to +0.25 on Y, around the
        // stored position. A null position gives zero with no jitter.
        Vector3 pos = _data[1] == null ? Vector3.zero : (Vector3)_data[1] + new Vector3(UnityEngine.Random.Range(-0.25f, 0.25f), UnityEngine.Random.Range(-2.5f, 0.25f), UnityEngine.Random.Range(-0.25f, 0.25f));

        Vector3 dir = _data[2] == null ? Vector3.zero : (Vector3)_data[2];
        Pool.PrefabType type = (Pool.PrefabType)_data[5];
        string name = _data[6] == null ? string.Empty : (string)_data[6];

        effect = Pool.Inst.Instantiatego(type, name, dir, Quaternion.identity);
        if (effect)
        {
            bullet = effect.GetComponent<BaseBullet>();
            bullet.AddForce(new object[] { pos, null, true });
        }
    }

    /// <summary>
    /// Payload layout used here and in Fire_Bullet: [0] skill id, [1] position, [2] direction, [4]
    /// action id, [5] prefab type, [6] prefab name, [7] shot interval, [8] shot count.
    /// </summary>
    private void FireBullet(object[] data)
    {
        _data = data;
       
        int skillId = (int)data[0];
        Vector3 pos = data[1] == null ? Vector3.zero : (Vector3)data[1];
        int actionId = (int)data[4];
        Pool.PrefabType type = (Pool.PrefabType)data[5];
        _fireInterval = (float)data[7];
        _fireCount = (int)data[8];

        bool isMuzzleflash = false;

        if (actionId == (int)NetCmd.FFETSS || actionId == (int)NetCmd.FFHDSS || actionId == (int)NetCmd.FFXLSS)
            isMuzzleflash = true;


        if (type == Pool.PrefabType.BULLET)
        {
            _uav.FireSource.Play();

            if (_uav.BasicCtrl.ID == PhotonNetwork.player.ID && isMuzzleflash)
            {
                GameObject go = Pool.Inst.Instantiatego(Pool.PrefabType.EFFECT, "penxue_red_new", pos, Quaternion.identity);
                if (go != null)
                {
                    go.gameObject.SetActive(true);
                    go.transform.position = pos;
                    go.transform.rotation = Quaternion.Euler(0, UnityEngine.Random.Range(-90, 90), 0);
                }
            }

            if (muzzle_f == null)
            {
                GameObject muzzle = UnityEngine.GameObject.Instantiate(UnityEngine.Resources.Load("Prefabs/muzzle/muzzle1")) as GameObject;
                muzzle_f = muzzle.GetComponent<MuzzleFlash>();
                muzzle_f.duration = 3f;
            }

            if (muzzle_f != null)
            {             
                muzzle_f.transform.parent = _uav.anim.ModeManager.FirePoint.transform;
             
                muzzle_f.transform.Reset();
                muzzle_f.Show(_uav.anim.ModeManager.FirePoint.transform, skillId);
            }
        }

        // Only the owner's client rebroadcasts the payload under 1003. Explosives do so after a
        // TimerSystem delay of 300, and other types do so at once.
        if (_uav.BasicCtrl.ID == PhotonNetwork.player.ID)
        {
            if (type == Pool.PrefabType.EXPLOSIVES)
            {
                TimerSystem.Inst.AddTimer(300, () => { _uav.BasicCtrl.notify.broadcast(1003, data); });
            }
            else
            {
                _uav.BasicCtrl.notify.broadcast(1003, data);
            }
        }
    }
}
