/*
 * Observer variant for judges. Its Type follows CombatViewerManager.ViewType, and its filter
 * admits any living controller other than the local player's, whatever the team. Its ReplaceViewer
 * resets the stored previous target directly.
 */
using System;
using System.Linq;
using Combat.Enum;
using Fighting;
using UnityEngine;

namespace Combat.Controller.Viewer
{
    public class CombatJudgeViewer : CombatDefaultViewer
    {
        public override ViewerType Type
        {
            get
            {
                return CombatViewerManager.Instance.ViewType;
            }
        }

        public override void Init()
        {
            base.Init();
        }
        public override void Clear()
        {
            base.Clear();
        }

        /// <summary>
        /// Neither team nor onCondition is consulted here.
        /// </summary>
        public override bool DefaultFilter(BasicController bc)
        {
            if (bc.ID != PhotonNetwork.player.ID)
            {
                FightController fightController = bc as FightController;
                if (!fightController.player.isDead)
                {
                    return true;
                }
            }
            return false;
        }

        public override void OnUpdate(BasicController target, Quaternion rotation, ref RaycastHit hit)
        {
            base.OnUpdate(target, rotation, ref hit);
        }

        /// <summary>
        /// Unlike the base method, this one does not check the player cache for aliveness before
        /// the reset.
        /// </summary>
        public override void ReplaceViewer(BasicController target)
        {
            if (target != null)
            {
                // Acts on the stored previous target rather than the argument, and only when it is
                // a player's controller, the FightController it is taken for.
                if (_perTarget.ctrlType == ECtrlType.Player)
                {
                    FightController fc = _perTarget as FightController;
                    fc.viewer.SetObCameraState(ViewerType.None);
                    fc.look.scenecamera.enabled = false;
                    fc.look.wponcamera.enabled = false;
                    fc.motor.enabled = false;
                    fc.ctrlMode = CtrlMode.Third;
                }
            }
        }

        public override void ChangeMode(ViewerType type)
        {
            base.ChangeMode(type);
            // base.ChangeMode runs first. For Default the ternary yields CtrlMode.Third.
            if (type == ViewerType.Default && _perTarget != null)
            {
                FightController fc = _perTarget as FightController;
				fc.ctrlMode = (type == ViewerType.First) ? CtrlMode.First : CtrlMode.Third;
            }
        }
    }
}
