/*
 * Scope overlay that mirrors the shared crosshair color and the local player's clip counts. Init
 * looks up its red sprite and ammo labels once and hides the red sprite. Update then shows the red
 * sprite only while Crosshair.colorType is Red, and refreshes both labels while a weapon is held.
 * Open and Close move the overlay to the view center or 10000 units right.
 */
using UIFight.Part;
using UnityEngine;

public class CrosshairSnipeZues : CrosshairSnipe
{
    protected GameObject _self;
    protected UISprite _red;
    protected UILabel _clipmin;
    protected UILabel _clipmax;
    private void Update()
    {
        if (_red != null)
        {
            // Checked every frame, so a color change made elsewhere shows up here on the next
            // frame.
            _red.enabled = Crosshair.colorType == CrosshairColorType.Red;
        }
        if (Combat.CombatTool.firstCache.curWeaponItem != null)
        {
            Combat.Data.FightRunData item = Combat.CombatTool.firstCache.curWeaponItem;
            if (_clipmin != null)
            {
                _clipmin.text = item.curForm.Primary.dyn.cartridge.value.ToString();
            }
            if (_clipmax != null)
            {
                _clipmax.text = item.curForm.Primary.dyn.leaveCartridge.value.ToString();
            }
        }
    }

    /// <summary>
    /// 初始化渲染准星UI
    /// </summary>
    /// <param name="sight"></param>
    public override void Init(PartGunSight sight)
    {
        if (_tr == null)
        {
            _tr = transform;
        }
        if (_self == null)
        {
            _self = gameObject;
        }
        // Expects a child named Sprite-red. It starts hidden until Update sees a Red color type.
        if (_red == null)
        {
            _red = _tr.FindChild("Sprite-red").GetComponent<UISprite>();
            _red.enabled = false;
        }
        if (_clipmin == null)
        {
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
    /// 关闭准星
    /// </summary>
    /// <param name="sight"></param>
    public override void Close(PartGunSight sight)
    {
        // Init fills _self if it is still unset, so Close can move the overlay even when called
        // first.
        Init(sight);
        _self.transform.localPosition = Vector3.right * 10000f;
    }
}
