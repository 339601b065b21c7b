/*
 * Builds one kill-feed row and times it out. The panel sets the name, weapon and flag fields right
 * after instantiating, before Start runs. Start fills the labels and sprites and lays them out
 * right to left from x = 0, and Update counts five seconds down before calling DeltaTimeOut.
 */
using UnityEngine;

public class WhoKillWhoItemManager : BaseWin
{

    public bool isRifleman = false;

    public string killerName = string.Empty;
    public string weaponsName = string.Empty;
    public string beKillerName = string.Empty;

    private float destroyTime = 5;

    public delegate void DestroyThis();

    public DestroyThis DeltaTimeOut;

	// Use this for initialization
	void Start () 
    {
        m_selfTransform = transform;
        GameObject killerLabelObj = getGameObjForEvent(m_selfTransform, "killerLabel");
        killerLabelObj.GetComponent<UILabel>().text = killerName;
        UISprite weaponsSprite = getGameObjForEvent(m_selfTransform, "weaponsLabel").GetComponent<UISprite>();
        weaponsSprite.spriteName = "batt_6_s_" + weaponsName;
        weaponsSprite.MakePixelPerfect();
        UISprite fuckSprite = getGameObjForEvent(m_selfTransform, "s_Label").GetComponent<UISprite>();
        // Without the flag, the extra sprite is disabled and takes no space in the layout.
        if (isRifleman)
        {
            fuckSprite.spriteName = "batt_6_s_baotoutubiao";
        }
        else
        {
            fuckSprite.spriteName = string.Empty;
            fuckSprite.enabled = false;
        }
        fuckSprite.MakePixelPerfect();
        UILabel beKillerLabel = getGameObjForEvent(m_selfTransform, "beKillerLabel").GetComponent<UILabel>();
        beKillerLabel.text = beKillerName;
        // Each part sits at the running x, which then drops by that part's width; e.g. widths 80,
        // 30, 60 and 70 place the parts at 0, -80, -110 and -170, num ends at -240, and the
        // background gets 260.
        int num = 0;
        beKillerLabel.transform.localPosition = new Vector3(num, 0, 0);
        num -= beKillerLabel.width;
        if (fuckSprite.enabled)
        {
            fuckSprite.transform.localPosition = new Vector3(num, 0, 0);
            num -= fuckSprite.width;
        }
        weaponsSprite.transform.localPosition = new Vector3(num,0,0);
        num -= weaponsSprite.width;
        killerLabelObj.transform.localPosition = new Vector3(num, 0, 0);
        num -= killerLabelObj.GetComponent<UILabel>().width;
        getGameObjForEvent(m_selfTransform, "BgSprite").GetComponent<UISprite>().width = -num + 20;
	}

    void Update()
    {
        destroyTime -= Time.deltaTime;
        // destroyTime isn't reset, so DeltaTimeOut fires every frame after the timeout while a
        // handler is set.
        if (destroyTime <= 0 && DeltaTimeOut != null)
        {
            DeltaTimeOut();
        }
    }
}
