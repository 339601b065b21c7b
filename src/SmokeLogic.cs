/*
 * Smoke grenade built on the projectile. It has no fuse: FixedUpdate flies it along the parabola
 * and, after landing, calls Kill once the parabola's touch count is zero or less. Kill spawns the
 * smoke once, fades it by the local player's skin, announces it through ADD_SMOKEBOMB and keeps it
 * for 17 seconds. A CLOSE_SMOKEBOMB event removes the smoke early. The subscription is added in
 * Start and released in OnDestroy.
 */
using UnityEngine;
using Combat;
using Combat.Controller;
using Combat.Game;
using Combat.Data;

public class SmokeLogic : Projectile
{
    private void Start()
    {
        ModeNotify.Add<object[]>(ModeEvent.CLOSE_SMOKEBOMB, Close);
    }

    private void OnDestroy()
    {
        ModeNotify.Release<object[]>(ModeEvent.CLOSE_SMOKEBOMB, Close);
    }

    private void Close(object[] data)
    {
        if (explosion != null)
        {
            Destroy(explosion.gameObject);
        }
    }

    public override void AddForce(params object[] param)
    {
        AddAudio();
        formID = (int)param[1];
        isMine = (bool)param[2];
        attr = EquipTool.GetEquipattributeDataByID(EquipTool.GetEquipformDataByID(formID).attributeid[0]);
        pef = EquipTool.GetEquipperformanceDataByID(EquipTool.GetEquipformDataByID(formID).performanceid[0]);

        // Damage comes straight from attr.damage, without the PVE addition used by the base class.
        damage = Mathf.CeilToInt(attr.damage * Combat.CombatTool.firstAddition.DamageInfPro);
        range = attr.range * 0.001f;

        //解析 发射角度
        parabola.AddForce((Vector3)param[0], 0.25f, true);

        if (smokeTrail == null)
        {
            smokeTrail = Resources.Load("Prefabs/effect/" + pef.flightanimation) as GameObject;
        }

        // No trail is created when the prefab fails to load, and without a trail FixedUpdate goes
        // straight to the landing branch.
        if (smokeTrail != null)
        {
            _trail = Instantiate(smokeTrail, transform.position, transform.rotation) as GameObject;

            _trail.transform.parent = transform;
            StartRotate();
        }
    }

    protected override void FixedUpdate()
    {
        if (!parabola.ground && _trail != null)
        {
            transform.position += parabola.GetDeltaVelocity(transform.position);
            _trail.transform.position = transform.position;
        }
        else
        {
            if (parabola.touchCount <= 0)
            {
                Kill();
                DestroyObject(gobjTrail, 0.1f);
            }
        }
    }
    protected override void Kill()
    {
        if (explosion == null)
        {
            GameObject bomb = Resources.Load("Prefabs/effect/" + pef.blastanimation) as GameObject;
            explosion = Instantiate(bomb, transform.position, rotation) as GameObject;
            ParticleSystem system = explosion.GetComponentInChildren<ParticleSystem>();
            if (system != null)
            {
                // The alpha scales the particle start colour; any value below 1 also hides the
                // Plane1x1 ground child.
                float alpha = GetSkinSmokeAlpha();
                system.startColor = new Color(system.startColor.r, system.startColor.g, system.startColor.b, 1 * alpha);
                if (alpha < 1)
                {
                    Transform ground = explosion.transform.FindChild("Plane1x1");
                    if (ground != null)
                    {
                        ground.gameObject.SetActive(false);
                    }
                }
            }
        }
        if (explosion) 
        {
            // Other systems receive the smoke object here, and a CLOSE_SMOKEBOMB event destroys it
            // through Close.
            ModeNotify.Broadcastmsg<GameObject>(ModeEvent.ADD_SMOKEBOMB, explosion);
            ParticleEmitter emitter = GetComponentInChildren<ParticleEmitter>();
            if (emitter) emitter.emit = false;
            // The smoke and the hidden projectile both live 17 seconds.
            Destroy(explosion.gameObject, 17);
            gameObject.SetActive(false);
            Destroy(gameObject, 17);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Returns 1 unless the local fight controller's skin character has a special item of type 8,
    /// whose num is read as a percentage, e.g. 60 gives alpha 0.6.
    /// </summary>
    protected float GetSkinSmokeAlpha()
    {
        float per = 1f;
        FightController fc = CombatTool.firstFightCtrl;
        if (fc == null)
        {
            return per;
        }
        Character character = Combat.SkinMgr.combatSkinCharacter.GetPlayerCharacterData(
            fc.skin.curID, EInfType.HumanNormal, fc.player.team);
        if (character != null)
        {
            int[] specialIds = character.specialatt;
            if (specialIds != null && specialIds.Length > 0)
            {
                for (int i = 0; i < specialIds.Length; i++)
                {
                    Itemparameter item = Combat.VirtualData.Inst.itemp.GetDataByID(specialIds[i]);
                    if (item != null && item.type == 8)
                    {
                        per = item.num * 0.01f;
                        break;
                    }
                }
            }
        }
        return per;
    }
}
