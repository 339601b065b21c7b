/*
 * Missile crosshair that only switches between the view center and an offscreen spot. Its
 * SetCrosshair leaves spread and color alone, its empty Update replaces the base per-frame
 * drawing, and it is shown or hidden by activating its whole GameObject.
 */
using Combat.Controller;
using Combat.Enum;
using UnityEngine;

public class CrossMissile : Crosshair {
    private CrosshairColorType type;
    private Transform self;
    public override void Init(string style) {
        self = base.transform;
    }

    public override void SetCrosshair(CrosshairColorType vType, float distance) {
        if(self == null)
            return;
        if((CombatViewerManager.Instance.ViewType == ViewerType.First))
            self.localPosition = Vector3.up * -10000f;
        else {
            self.localPosition = Vector3.zero;
        }
    }

    protected override void Update() {
    }

    protected override void SetActive(bool active) {
        base.gameObject.SetActive(active);
    }
}
