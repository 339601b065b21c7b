/*
 * Shows a hit marker: on Start it sets the "HitSprite" image to one of two sprites chosen by
 * _type, then destroys its own GameObject after 0.2 seconds.
 */
using UnityEngine;

public class FightUIHitOther : BaseWin
{

    public HitOtherEffectType _type = HitOtherEffectType.FIRST;

    void Start()
    {
        if (_type == HitOtherEffectType.FIRST)
        {
            updateSpriteImage(m_selfTransform, "HitSprite", "batt_6_hit_1", true, null);
        }
        else
        {
            updateSpriteImage(m_selfTransform, "HitSprite", "batt_6_hit_2", true, null);
        }
       

        Invoke("DestroySelf", .2f);
       
    }
    void Update()
    {

    }

    void DestroySelf()
    {
        GameObject.Destroy(gameObject);
    }

}
