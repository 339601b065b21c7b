/*
 * Scope overlay that shows the local player's clip counts and a center cross that swaps between a
 * normal and a fire sprite. Update runs every frame: it writes the ammo labels, decays the recoil
 * inaccuracy, recolors both sprites from the shared Crosshair.colorType, then chooses the sprite
 * from walking state. HShoot sets the shooting flag that the walking check respects and turns the
 * animator on or off. Init must run before Open or Close can move the overlay, because it fills
 * _self and the label references.
 */
using Combat;
using Combat.Controller;
using Combat.Data;
using Combat.Enum;
using UIFight.Part;
using UnityEngine;

public class CrosshairSnipeAk47s2 : CrosshairSnipe
{
    protected GameObject _self;
    protected UILabel _clipmin;
    protected UILabel _clipmax;
    public GameObject Background;
    public Animator animator;
    public GameObject Cross;
    public UISprite SpriteCrossNormal;
    public UISprite SpriteCrossFire;
    /// <summary>
    /// Last value passed to HShoot. It keeps the fire sprite up while standing still and shooting.
    /// </summary>
    private bool m_bShoot = false;
    private int basewidth = 3;
    private void Update()
    {
        // Labels show the current cartridge and remaining cartridge values. With no current weapon
        // they keep their last text.
        if (CombatTool.firstCache.curWeaponItem != null)
        {
            FightRunData item = CombatTool.firstCache.curWeaponItem;
            if (_clipmin != null)
            {
                _clipmin.text = item.curForm.Primary.dyn.cartridge.value.ToString();
            }
            if (_clipmax != null)
            {
                _clipmax.text = item.curForm.Primary.dyn.leaveCartridge.value.ToString();
            }
        }
        UpdateCross();
    }

    private void UpdateCross() {
        // Needs CombatTool.first to be a FightController whenever this component is enabled, since
        // its recoil and motor are read every frame.
        FightController target = CombatTool.first as FightController;
        Recoil recoil = target.recoil;
        basewidth = (int)recoil.baseSpread;
        // Same per-frame decay as the HUD crosshair: minus 0.08, floored at 0.
        recoil.inaccuracy -= 0.08f;
        recoil.inaccuracy = Mathf.Max(0, recoil.inaccuracy);
        DrawCrosshair(Crosshair.colorType, recoil.inaccuracy, basewidth);

        ShowCrossWalking(target.motor.Walking);
    }

    public virtual void DrawCrosshair(CrosshairColorType type, float accuracy, int basewidth = 3) {
        // Offset follows the HUD formula, e.g. basewidth 2 and accuracy 0.25 give 4 + 10 + 2 = 16.
        // SetCrosshair here only recolors.
        int offset = basewidth * 2 + (int)(40 * accuracy) + 2;
        SetCrosshair(type, offset);
    }

    public void SetCrosshair(CrosshairColorType vType, float distance) {
        if(transform == null)
            return;
        // White uses the first option color and any other type the second, on both sprites.
        if(vType == CrosshairColorType.White) {
            SpriteCrossNormal.color = GameOption.Inst.crosshairColor1;
            SpriteCrossFire.color = GameOption.Inst.crosshairColor1;
        }
        else {
            SpriteCrossNormal.color = GameOption.Inst.crosshairColor2;
            SpriteCrossFire.color = GameOption.Inst.crosshairColor2;
        }
    }

    /// <summary>
    /// 初始化渲染ak47s2准星UI
    /// </summary>
    /// <param name="sight"></param>
    public override void Init(PartGunSight sight)
    {
        // Each reference is looked up only while unset, so Close can call this again without
        // repeating the lookups.
        if (_tr == null)
        {
            _tr = transform;
        }
        if (_self == null)
        {
            _self = gameObject;
        }
        if (_clipmin == null)
        {
            // Expects children named Label-min and Label-max. Label-min gets the cartridge value.
            _clipmin = _tr.FindChild("Label-min").GetComponent<UILabel>();
        }
        if (_clipmax == null)
        {
            _clipmax = _tr.FindChild("Label-max").GetComponent<UILabel>();
        }
    }

    /// <summary>
    /// 清除准星
    /// </summary>
    /// <param name="sight"></param>
    public override void Clear(PartGunSight sight)
    {
    }

    /// <summary>
    /// 打开准星
    /// </summary>
    /// <param name="sight"></param>
    public override void Open(PartGunSight sight)
    {
        _self.transform.localPosition = Vector3.zero;
    }

    /// <summary>
    /// 打开震动
    /// </summary>
    public void Vibrate(bool bVibrate)
    {
        animator.enabled = bVibrate;
    }

    /// <summary>
    /// 关闭准星
    /// </summary>
    /// <param name="sight"></param>
    public override void Close(PartGunSight sight)
    {
        // Vibration stops before hiding. The overlay is moved 10000 units right rather than
        // deactivated, so its Update keeps running.
        Vibrate(false);
        Init(sight);
        _self.transform.localPosition = Vector3.right * 10000f;
    }

    /// <summary>
    /// 上下抖动指令
    /// </summary>
    /// <param name="bShoot">是否射击</param>
    public override void HShoot(bool bShoot)
    {
        // Shooting enables the animator and shows the fire sprite. Stopping disables it and shows
        // the normal sprite.
        m_bShoot = bShoot;
        Vibrate(bShoot);
        ShowCross(!bShoot);
    }

    /// <summary>
    /// 走路是否显示准星
    /// </summary>
    /// <param name="bWalking"></param>
    private void ShowCrossWalking(bool bWalking) {
        // Walking shows the fire sprite. Standing still shows the normal sprite unless shooting,
        // in which case HShoot's choice stays.
        if(!bWalking && m_bShoot) {
            return;
        }
        ShowCross(!bWalking);
    }

    private void ShowCross(bool bNormal) {
        // The two sprites are kept mutually exclusive. SetActive is called only when the wanted
        // state differs from the normal sprite's current one.
        if(bNormal != SpriteCrossNormal.gameObject.activeSelf) {
            SpriteCrossNormal.gameObject.SetActive(bNormal);
            SpriteCrossFire.gameObject.SetActive(!bNormal);
        }
    }
}
