/*
 * Base class for UAV behaviours that supplies empty virtual hooks for start, per-frame update,
 * effect setup and teardown, stop, finish and trigger. Subclasses override only the hooks they
 * need, and the shared _hasInit and _isOver flags are what derived update logic checks.
 */
using UnityEngine;
using Photon;
using Fighting;
using Combat.Enum;
using Combat.Controller;
using Combat.SkinMgr.Model;

public abstract class UavBehaviourBase : IUavBehaviour {
    #region variable
    protected bool _hasInit;
    protected bool _isOver;

    #endregion

    #region PublicFunction
    public virtual void StartBehaviour() {
    }
    public virtual void UpdateBehaviour() {
    }
    public virtual void FxInit() {
    }
    public virtual void FxOver() {
    }
    public virtual void Stop() {
    }
    public virtual void Finish() {
    }
    /// <summary>
    /// 发射
    /// </summary>
    public virtual void Trigger() {
    }
    #endregion
}
