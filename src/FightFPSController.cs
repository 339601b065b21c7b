/*
 * Concrete first-person motor that needs a CharacterController on its GameObject. Each Unity
 * callback here only forwards to FightMotor, and this class never reads its public inMinArea flag.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(CharacterController))]
public class FightFPSController : FightMotor
{
    public bool inMinArea;

    protected override void Awake()
    {
        base.Awake();
    }

    protected override void OnEnable()
    {
        base.OnEnable();
    }
    protected override void OnDisable()
    {
        base.OnDisable();
    }

    protected override void Update()
    {
        base.Update();
    }

    protected override void OnControllerColliderHit(ControllerColliderHit hit)
    {
        base.OnControllerColliderHit(hit);
    }
}
