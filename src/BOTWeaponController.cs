// The project's bot weapon: the gun a bot holds, its data, clip and reload time.
using UnityEngine;
using Combat.Data;

/// <summary>
/// WeaponId is the equip id; InitWeapon builds its data (GunData) and shows its model on the bot.
/// MainWeaponId keeps the main gun while the bot holds another (the C4).
/// </summary>
public class BOTWeaponController
{
    private Interface.Fight.IFightSkinManager _skin;
    private BOTBase _bot;
    private FightRunData _gunData;

    public int WeaponId;
    public int MainWeaponId;

    public FightRunData GunData { get { return _gunData; } }

    /// <summary>
    /// Seconds a reload takes.
    /// </summary>
    public float ReloadTime
    {
        get
        {
            if (_gunData == null || _gunData.curForm == null || _gunData.curForm.Primary.dyn.att == null)
            {
                return 0f;
            }
            return _gunData.curForm.Primary.dyn.att.reloadtime * 0.001f;
        }
    }

    public BOTWeaponController(Interface.Fight.IFightSkinManager skin, BOTBase bot)
    {
        _skin = skin;
        _bot = bot;
    }

    /// <summary>
    /// Without a weapon set yet, the bot takes one of the guns its level allows.
    /// </summary>
    public void Init()
    {
        if (WeaponId <= 0)
        {
            Weaponup up = XmlsManager.Inst.weaponup.getDataById(_bot.Level);
            if (up != null && up.randomweapon != null && up.randomweapon.Length > 0)
            {
                WeaponId = up.randomweapon[Random.Range(0, up.randomweapon.Length)];
            }
        }
        InitWeapon();
    }

    public void InitWeapon()
    {
        InitWeapon(WeaponId);
    }

    public void InitWeapon(int weaponId)
    {
        WeaponId = weaponId;
        if (MainWeaponId <= 0)
        {
            MainWeaponId = weaponId;
        }
        _gunData = new FightRunData(weaponId, null);
        if (_bot != null && _bot._thirdSkin != null && _gunData.curForm != null)
        {
            _bot._thirdSkin.LoadWpon(_gunData.curForm.form);
        }
    }

    /// <summary>
    /// One shot out of the clip; an empty clip is refilled and the bot reloads.
    /// </summary>
    public void DecreaseClip()
    {
        if (_gunData == null || _gunData.curForm == null)
        {
            return;
        }
        CombatDynData dyn = _gunData.curForm.Primary.dyn;
        dyn.cartridge--;
        if (dyn.cartridge <= 0)
        {
            _gunData.ResetClip();
            if (_bot != null && _bot.FightCtrl != null)
            {
                _bot.FightCtrl.Reload();
            }
        }
    }

    /// <summary>
    /// Plays the particle effects of the gun model the bot holds.
    /// </summary>
    public void ShowFireEffect()
    {
        if (_bot == null || _bot._thirdSkin == null || _bot._lastSkin == null)
        {
            return;
        }
        MonoBehaviour wpon = _bot._thirdSkin.GetWpon(_bot._lastSkin.curWponM);
        if (wpon == null)
        {
            return;
        }
        ParticleSystem[] parts = wpon.GetComponentsInChildren<ParticleSystem>();
        for (int i = 0; i < parts.Length; i++)
        {
            parts[i].Play();
        }
    }
}
