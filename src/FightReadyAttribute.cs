/*
 * Shows six equipment icons on children named 0 to 5, found once in Awake. setWeapons and setSmoke
 * store sprite names in the public fields and apply them to the matching child's UISprite when
 * that child exists. initShowInfo reapplies only the three stored weapon names.
 */
using UnityEngine;

public class FightReadyAttribute : BaseWin
{
    void Awake()
    {
        m_selfTransform = m_selfTransform;
        // Children are found by name under m_selfTransform: 0 to 5 map to main, secondary, knife,
        // grenade, gleam and smoke.
        _mainWeapon = getGameObjForEvent(m_selfTransform, "0");
        _secondaryWeapon = getGameObjForEvent(m_selfTransform, "1");
        _knife = getGameObjForEvent(m_selfTransform, "2");
        _grenade = getGameObjForEvent(m_selfTransform, "3");
        _gleam = getGameObjForEvent(m_selfTransform, "4");
        _smoke = getGameObjForEvent(m_selfTransform, "5");
	}

    public void initShowInfo()
    {
		setWeapons (mainWeapon, secondaryWeapon, knife);
    }

    public string mainWeapon;
    public string secondaryWeapon;
    public string knife;

    public string grenade;
    public string gleam;
    public string smoke;

    private GameObject _mainWeapon;
    private GameObject _secondaryWeapon;
    private GameObject _knife;
    private GameObject _grenade;
    private GameObject _gleam;
    private GameObject _smoke;

    public void setWeapons(string vmainWeapon, string vsecondaryWeapon, string vknife)
    {
        mainWeapon = vmainWeapon;
        secondaryWeapon = vsecondaryWeapon;
        knife = vknife;

        // A missing child skips its slot, but a found child without a UISprite throws here.
        if (_mainWeapon)
        {
            _mainWeapon.GetComponent<UISprite>().spriteName = vmainWeapon;
        }

        if (_secondaryWeapon)
        {
            _secondaryWeapon.GetComponent<UISprite>().spriteName = vsecondaryWeapon;
        }

        if (_knife)
        {
            _knife.GetComponent<UISprite>().spriteName = vknife;
        }
    }

    public void setSmoke(string vGrenade, string vGleam, string vSmoke)
    {
        grenade = vGrenade;
        gleam = vGleam;
        smoke = vSmoke;

        if (_grenade)
        {
            _grenade.GetComponent<UISprite>().spriteName = vGrenade;
        }

        if (_gleam)
        {
            _gleam.GetComponent<UISprite>().spriteName = vGleam;
        }

        if (_smoke)
        {
            _smoke.GetComponent<UISprite>().spriteName = vSmoke;
        }
    }

    void Start ()
	{

    }

    void Update ()
	{

    }
}
