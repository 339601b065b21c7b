/*
 * Tracks which BasicController an observer is currently watching and moves camera state between
 * targets. OnUpdate gives each new target the stored mode and forwards the rotation and hit to
 * that target's viewer. ReplaceViewer switches the previous target off and returns its
 * FightController to third-person control with its cameras and motor disabled. DefaultFilter
 * decides which controllers may be watched, and Clear releases the current target.
 */
using System;
using System.Linq;
using Combat.Controller;
using Combat.Data;
using Combat.Enum;
using Fighting;
using UnityEngine;

namespace Combat.Controller.Viewer
{
    public class CombatDefaultViewer
    {
        /// <summary>
        /// Set by ChangeMode and pushed to the target's camera state in OnUpdate; the Type property
        /// below does not read it.
        /// </summary>
        protected ViewerType type;

        /// <summary>
        /// The last target passed to OnUpdate. ReplaceViewer reads this field, not its argument,
        /// when it resets the FightController.
        /// </summary>
        protected BasicController _perTarget = null;

        /// <summary>
        /// When set, its result replaces the whole default test below.
        /// </summary>
        public Function<bool, BasicController> onCondition;

        public virtual ViewerType Type
        {
            get
            {
                return ViewerType.Third;
            }
        }
        public virtual void Init()
        { }

        public virtual void Clear()
        {
            if (_perTarget != null)
            {
                _perTarget.viewer.SetObCameraState(ViewerType.None);
                _perTarget = null;
            }           
        }
        public virtual bool DefaultFilter(BasicController bc)
        {
            if (onCondition != null)
                return onCondition(bc);

            // Default test: the controller belongs to another player who is listed, alive, and on
            // the local round's team.
            if (bc.ID != PhotonNetwork.player.ID)
            {
                FightPlayerData fpd = FightPlayerDataManager.Inst.GetPlayer(bc.ID);
                if (fpd != null && !fpd.isDead && fpd.team == PhotonTool.round.selfTeam)
                {
                    return true;
                }
            }

            return false;
        }

        public virtual void OnUpdate(BasicController target, Quaternion rotation, ref RaycastHit hit)
        {
            // On a switch, the old target is reset before the field moves, so ReplaceViewer still
            // sees the old target. ChangeMode may then reset the new target as well, but the
            // SetObCameraState call below re-applies the mode afterwards.
            if (_perTarget != null && _perTarget != target)
            {
                this.ReplaceViewer(_perTarget);
                _perTarget = target;
                this.ChangeMode(type);
            }

            if (target != null)
            {
                _perTarget = target;
                target.viewer.SetObCameraState(type);
                target.viewer.OnUpdate(rotation, ref hit);
            }
        }

        public virtual void ReplaceViewer(BasicController preTarget)
        {
            if (preTarget != null)
            {
                preTarget.viewer.SetObCameraState(ViewerType.None);
                if ((_perTarget != null) && (_perTarget is FightController))
                {
                    FightController _controller = _perTarget as FightController;
                    if(_controller!=null)
                    {
                        FightPlayerData fpd = CombatTool.playerCache.GetPlayer(_controller.ID);
                        // Players who are dead or not in the cache keep their cameras and motor as
                        // they are.
                        if (fpd != null && !fpd.isDead)
                        {
                            _controller.look.scenecamera.enabled = false;
                            _controller.look.wponcamera.enabled = false;
                            _controller.motor.enabled = false;
                            _controller.ctrlMode = CtrlMode.Third;
                        }
                    }
                }
            }
        }

        public virtual void ChangeMode(ViewerType type)
        {
            this.type = type;
            if (type == ViewerType.Third || type == ViewerType.Default)
            {
                if (_perTarget != null)
                {
                    ReplaceViewer(_perTarget);
                }
            }

            // Here type is Default, so the ternary yields CtrlMode.Third.
            if (type == ViewerType.Default && _perTarget != null && _perTarget != null && _perTarget is FightController)
            {
                FightController fc = _perTarget as FightController;
                fc.ctrlMode = (type == ViewerType.First) ?
                    CtrlMode.First : CtrlMode.Third;
            }
        }
    }
}
