// The project's simple mover of a raid monster: straight runs to queued points at maxspeed (the walk and the charge), and whether the monster is moving.
using System.Collections.Generic;
using UnityEngine;

public class MoveCtlSimple
{
    private AIBase _owner;
    private bool _enable;
    /// <summary>
    /// Points still to reach; the last one added is walked to first (the server's path is pushed from its end).
    /// </summary>
    private readonly List<Vector3> _targets = new List<Vector3>();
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
            _targets.Clear();
        }
    }

    public void ToTargetPos(Vector3 pos)
    {
        _targets.Add(pos);
    }

    /// <summary>
    /// Puts the monster at pos at once, then walks it to tarPos.
    /// </summary>
    public void ToPosAtOnce(Vector3 pos, Vector3 tarPos)
    {
        _targets.Clear();
        _owner.transform.position = pos;
        _lastPos = pos;
        ToTargetPos(tarPos);
    }

    /// <summary>
    /// When the monster already stands near pos (the end of its path), it is set on pos and true is returned.
    /// </summary>
    public bool SetNearPos(Vector3 pos)
    {
        Transform tf = _owner.transform;
        Vector3 flat = new Vector3(pos.x, tf.position.y, pos.z);
        if (Vector3.Distance(tf.position, flat) > 0.5f)
        {
            return false;
        }
        tf.position = flat;
        return true;
    }

    public void ClearTargets()
    {
        _targets.Clear();
    }

    public void Update()
    {
        Transform tf = _owner.transform;
        if (_enable && _targets.Count > 0)
        {
            Vector3 target = _targets[_targets.Count - 1];
            Vector3 flat = new Vector3(target.x, tf.position.y, target.z);
            tf.position = Vector3.MoveTowards(tf.position, flat, maxspeed * Time.deltaTime);
            if (Vector3.Distance(tf.position, flat) <= 0.01f)
            {
                _targets.RemoveAt(_targets.Count - 1);
            }
        }
        Vector3 pos = tf.position;
        mMoveIng = (pos - _lastPos).sqrMagnitude > 0.000001f;
        _lastPos = pos;
    }
}
