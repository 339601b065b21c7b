using Combat.Controller;
using Combat.Data;
using Combat.Enum;
using UnityEngine;
using Xunit;

namespace Tests.Combat
{
    public class AimRaycastTests
    {
        // The fighter's aim (LookParameter.RaycastWorld, as the combat code casts it from the scene camera) meets
        // the nearest enabled collider of an active object on its scene mask's layers.
        [Fact]
        public void TheAimHitsTheNearestEnabledColliderOnTheSceneMask()
        {
            EngineHost.Reset();
            LookParameter look = new LookParameter();
            look.scenecamera = new GameObject("camera").AddComponent<Camera>();
            look.sceneMask = 1 << 9;

            GameObject near = new GameObject("near");
            near.layer = 9;
            near.transform.position = new Vector3(0f, 0f, 5f);
            near.AddComponent<BoxCollider>().size = new Vector3(2f, 2f, 2f);
            GameObject body = new GameObject("body");
            body.layer = 9;
            body.transform.position = new Vector3(0f, 0f, 10f);
            body.AddComponent<CharacterController>();
            GameObject other = new GameObject("other layer");
            other.layer = 10;
            other.transform.position = new Vector3(0f, 0f, 2f);
            other.AddComponent<SphereCollider>();

            Assert.True(look.RaycastWorld(new Vector3(0f, 0f, 20f), 50f));
            Assert.Same(near, look.hit.collider.gameObject);
            Assert.Equal(4f, look.hit.distance, 3);
            Assert.Equal(new Vector3(0f, 0f, -1f), look.hit.normal);

            // Behind the box, disabled now, the character controller's capsule (radius 0.5) is met.
            near.GetComponent<BoxCollider>().enabled = false;
            Assert.True(look.RaycastWorld(new Vector3(0f, 0f, 20f), 50f));
            Assert.Same(body, look.hit.collider.gameObject);
            Assert.Equal(9.5f, look.hit.distance, 3);

            // Out of range, or with the body's object inactive, nothing is hit.
            Assert.False(look.RaycastWorld(new Vector3(0f, 0f, 20f), 9f));
            body.SetActive(false);
            Assert.False(look.RaycastWorld(new Vector3(0f, 0f, 20f), 50f));
            EngineHost.Reset();
        }

        // The fighter's look, move and skill managers set up through a callback (which makes none of their own
        // look, move or skill objects) read as not paused.
        [Fact]
        public void ManagersSetUpThroughACallbackReadAsNotPaused()
        {
            EventNotifyBase<ushort> notify = new EventNotifyBase<ushort>();
            CombatLookManager look = new CombatLookManager();
            look.Init(notify, (first, third) => { }, CtrlMode.First);
            CombatMoveManager move = new CombatMoveManager();
            move.Init(notify, (first, third) => { }, CtrlMode.Third);
            CombatSkillManager skill = new CombatSkillManager(null);
            skill.Init(notify, (first, third) => { }, CtrlMode.First);
            Assert.False(look.pause || move.pause || skill.pause);
        }
    }
}
