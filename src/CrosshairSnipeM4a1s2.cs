/*
 * Scope overlay that keeps the local player's clip counts on two labels and shows a center cross
 * as either a normal or a fire sprite. Each frame, Update fills the labels, lowers the recoil
 * inaccuracy, recolors the sprites from the shared Crosshair.colorType and picks the sprite from
 * walking state. HShoot records shooting and drives the animator. Open and Close depend on _self,
 * which Init fills.
 */
using Combat;
using Combat.Controller;
using Combat.Data;
using Combat.Enum;
using UIFight.Part;
using UnityEngine;

public class CrosshairSnipeM4a1s2 : CrosshairSnipe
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
    /// Set by HShoot. While true and not walking, the walking check leaves the fire sprite showing.
    /// </summary>
    private bool m_bShoot = false;
    private int basewidth = 3;
    private void Update()
    {
        // Without a current weapon, the labels are left as they were.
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
        // CombatTool.first must be a FightController while this runs, because its recoil and motor
        // are dereferenced each frame.
        FightController target = CombatTool.first as FightController;
        Recoil recoil = target.recoil;
        basewidth = (int)recoil.baseSpread;
        // Inaccuracy drops 0.08 per frame and never goes below 0, e.g. 0.1 gives 0.02, then 0.
        recoil.inaccuracy -= 0.08f;
        recoil.inaccuracy = Mathf.Max(0, recoil.inaccuracy);
        DrawCrosshair(Crosshair.colorType, recoil.inaccuracy, basewidth);

        ShowCrossWalking(target.motor.Walking);
    }

    public virtual void DrawCrosshair(CrosshairColorType type, float accuracy, int basewidth = 3) {
        // A width of 3 and accuracy 0 give 6 + 0 + 2 = 8. Only the color part of SetCrosshair
        // takes effect here.
        int offset = basewidth * 2 + (int)(40 * accuracy) + 2;
        SetCrosshair(type, offset);
    }

    public void SetCrosshair(CrosshairColorType vType, float distance) {
        if(transform == null)
            return;
        // The White type uses plain white, not the option color. Any other type uses the second
        // option color.
        if(vType == CrosshairColorType.White) {
            SpriteCrossNormal.color = Color.white;
            SpriteCrossFire.color = Color.white;
        }
        else {
            SpriteCrossNormal.color = GameOption.Inst.crosshairColor2;
            SpriteCrossFire.color = GameOption.Inst.crosshairColor2;
        }
    }

    /// <summary>
    /// 初始化渲染m4a1s2准星UI
    /// </summary>
    /// <param name="sight"></param>
    public override void Init(PartGunSight sight)
    {
        // Lookups happen only for unset references, which lets Close call this repeatedly.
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
            // Expects children named Label-min and Label-max under this overlay.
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
        // The animator is turned off and the overlay is parked 10000 units right. It stays active,
        // so Update still runs.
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
        // True shows the fire sprite with vibration, and false shows the normal sprite without it.
        m_bShoot = bShoot;
        Vibrate(bShoot);
        ShowCross(!bShoot);
    }

    /// <summary>
    /// 走路是否显示准星
    /// </summary>
    /// <param name="bWalking"></param>
    private void ShowCrossWalking(bool bWalking) {
        // A walking player sees the fire sprite. A standing, non-shooting player sees the normal
        // one.
        if(!bWalking && m_bShoot) {
            return;
        }
        ShowCross(!bWalking);
    }

    private void ShowCross(bool bNormal) {
        // Only the normal sprite's state is compared, since the fire sprite is always set to its
        // opposite.
        if(bNormal != SpriteCrossNormal.gameObject.activeSelf) {
            SpriteCrossNormal.gameObject.SetActive(bNormal);
            SpriteCrossFire.gameObject.SetActive(!bNormal);
        }
    }
}
