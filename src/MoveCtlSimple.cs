// The project's simple mover of a raid monster (missing from src/): a straight run to a point at maxspeed (the charge), and whether the monster is moving.
using UnityEngine;

public class MoveCtlSimple
{
    private AIBase _owner;
    private bool _enable;
    private bool _hasTarget;
    private Vector3 _target;
    private Vector3 _lastPos;

    public float maxspeed;
    /// <summary>
    /// The walking speed, which maxspeed goes back to after a charge.
    /// </summary>
    public float oriMaxSpeed;
    /// <summary>
    /// The direction the monster turns to.
    /// </summary>
    public Vector3 targetDir;
    /// <summary>
    /// Whether the monster moved in the last Update (by this mover or by its agent).
    /// </summary>
    public bool mMoveIng;

    public MoveCtlSimple(AIBase owner)
    {
        _owner = owner;
        NavMeshAgent agent = owner.GetComponent<NavMeshAgent>();
        oriMaxSpeed = agent != null ? agent.speed : 0f;
        maxspeed = oriMaxSpeed;
        _lastPos = owner.transform.position;
    }

    public void SetEnable(bool enable)
    {
        _enable = enable;
        if (!enable)
        {
            _hasTarget = false;
        }
    }

    public void ToTargetPos(Vector3 pos)
    {
        _target = pos;
        _hasTarget = true;
    }

    public void Update()
    {
        Transform tf = _owner.transform;
        if (_enable && _hasTarget)
        {
            Vector3 flat = new Vector3(_target.x, tf.position.y, _target.z);
            tf.position = Vector3.MoveTowards(tf.position, flat, maxspeed * Time.deltaTime);
            if (Vector3.Distance(tf.position, flat) <= 0.01f)
            {
                _hasTarget = false;
            }
        }
        Vector3 pos = tf.position;
        mMoveIng = (pos - _lastPos).sqrMagnitude > 0.000001f;
        _lastPos = pos;
    }
}
