/*
 * Base scene trigger that keeps the callback passed to Init and forwards Unity trigger enter and
 * exit events to it, with the phase, itself and the other collider. Events that arrive before Init
 * are ignored.
 */
using UnityEngine;
using System;
using Combat;

/// <summary>
/// 场景加物.
/// </summary>
public class SceneObjectTrigger : MonoBehaviour
{
    /// <summary>
    /// 当前对象的识别码,用于查询当前(触发、碰撞)的对象是什么
    /// </summary>
    public string identify;

    protected Action<PhysicsTrigger, SceneObjectTrigger, Collider> onTrigger;

    public virtual void Init(Action<PhysicsTrigger, SceneObjectTrigger, Collider> onTrigger)
    {
        this.onTrigger = onTrigger;
    }

    protected virtual void OnTriggerEnter(Collider other)
    {
        Debug.Log("OnTriggerEnter >> " + other);
        if (onTrigger != null)
            onTrigger(PhysicsTrigger.Enter, this, other);
    }

    protected virtual void OnTriggerExit(Collider other)
    {
        if (onTrigger != null)
            onTrigger(PhysicsTrigger.Exit, this, other);
    }
}
