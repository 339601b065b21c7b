/*
 * Plays a kill effect at a dying player's controller position. It uses the killer's suit kill
 * animation if a suit is set, otherwise the kill animation of the killing weapon's first
 * performance. The effect comes from Pool and lasts about 1.5 seconds of FixedUpdate time before
 * Hide returns it to the pool. Only one effect is held at a time.
 */
using Combat.Controller;
using UnityEngine;

namespace Combat.Other
{
    public class CombatPlayerDieEffect
    {
        private BasicController _ctrl;

        private GameObject effect;

        public CombatPlayerDieEffect()
        {

        }

        public virtual void PlayEffect(BasicController bc, PlayerDMG hurter, PlayerDMG kill)
        {
            _ctrl = bc;
            play(_ctrl, hurter, kill);
        }

        private void play(BasicController bctrl, PlayerDMG hurter, PlayerDMG kill)
        {
            string name = string.Empty;
            if (bctrl == null)
            {
                return;
            }
            // The killer is looked up by kill.ownerID. An unknown killer, or a weapon form missing
            // from the equipment data, plays nothing.
            Fighting.FightPlayerData tPlayerData = Fighting.FightPlayerDataManager.Inst.GetPlayer(kill.ownerID);
            if (tPlayerData != null)
            {
                Equipform tEquipformData = EquipTool.GetEquipformDataByID(kill.wponID);
                if (tEquipformData == null)
                {
                    return;
                }
                Equipperformance tEquipperformanceData = EquipTool.GetEquipperformanceDataByID(tEquipformData.performanceid[0]);
                // The local player is matched by id or by name. For them the suit comes from
                // CombatTool.SuitID; for others it comes from their player data.
                if (tPlayerData.playerID == GameProData.Inst().player.me.playerID ||
                    tPlayerData.playerName.Equals(GameProData.Inst().player.me.playerName))
                {
                    int SuitID = CombatTool.SuitID;
                    // A suit id of 0 falls back to the weapon's kill animation.
                    if (SuitID != 0)
                    {
                        playeffect(SuitID, bctrl);
                    }
                    else if (tEquipperformanceData != null)
                    {
                        name = tEquipperformanceData.killanimation;
                        playeffect(name, bctrl);
                    }
                }
                else
                {
                    if (tPlayerData.suitId != 0)
                    {
                        playeffect(tPlayerData.suitId, bctrl);
                    }
                    else if (tEquipperformanceData != null)
                    {
                        name = tEquipperformanceData.killanimation;
                        playeffect(name, bctrl);
                    }
                }
            }
        }

        private void playeffect(int suitID, BasicController bctrl)
        {
            // An unknown suit id plays nothing and does not fall back to the weapon.
            Suit dataByID = VirtualData.Inst.suit.GetDataByID(suitID);
            if (dataByID != null)
            {
                playeffect(dataByID.killanimation, bctrl);
            }
        }

        private void playeffect(string name, BasicController bctrl)
        {
            // A name of "0" plays nothing and leaves any current effect running.
            if (!name.Equals("0"))
            {
                Hide();
                effect = Pool.Inst.Instantiatego(Pool.PrefabType.EFFECT, name, bctrl.position, Quaternion.identity);
                if (effect != null)
                {
                    // Each new effect restarts the 1.5 s timer. The previous effect object is
                    // hidden and returned to the pool first.
                    waitTime = 1.5f;
                    effect.gameObject.SetActive(true);
                }
            }
        }

        private float waitTime = 0;
        public void FixedUpdate()
        {
            float dt = UnityEngine.Time.deltaTime;
            // waitTime keeps falling past zero, so Hide runs on every call until a new effect
            // resets the timer. Once effect is null, Hide only logs.
            waitTime -= dt;
            if (waitTime <= 0)
            {
                Hide();
            }
        }

        public virtual void Hide()
        {
            UnityEngine.Debug.Log("PlayerDieEffect playeffect Hide >> " + effect);
            if (effect != null)
            {
                effect.gameObject.SetActive(false);
                Pool.Inst.Destroygo(effect.gameObject);
                effect = null;
            }
        }

        public void ClearEff()
        {

        }
    }
}
