/*
 * HUD part that switches between a human panel and a bio panel depending on an EInfType. Init
 * subscribes to three events (type change, attack bonus and visibility), hides the object, assigns
 * the icon sprites and picks level thresholds from the room's game mode. SetByInfType then shows
 * the matching panel and lights icons by level. Load instantiates the prefab under a given root.
 */
using UnityEngine;

public class UIInf : MonoDebug
{
    public GameObject gobjHuman;
    public GameObject gobjBio;
    public UILabel txtBioLevel;
    public UILabel txtHumanAtkper;
    public UISprite[] iconsBio;

    int[] iconsLevel;

    public void Init()
    {
        EventNotify.Add<EInfType>((ushort)GameEvent.MISSION_INFTYPE, SetByInfType);
        EventNotify.Add<float>((ushort)GameEvent.UIINF_HUMANATKPER, SetHumanAtkPer);
        EventNotify.Add<bool>((ushort)GameEvent.UIINF_VISIBLE, SetVisible);

        // The whole object stays hidden until the visibility event or SetVisible(true) shows it.
        SetVisible(false);
        //init icons
        UIAtlas atlas = UITools.UpdateAtlas("mult");
        for (int i = 0, count = iconsBio.Length; i < count;i++ )
        {
            iconsBio[i].atlas = atlas;
            iconsBio[i].spriteName = GetSpriteIcon(i+1);
        }
        //infLevelIcons
        if (PhotonTool.lastRoomData.gameMode == "Inf")
        {
            iconsLevel = new int[] { 1,2, 3 };
        }
        else if (PhotonTool.lastRoomData.gameMode == "Vinf")
        {
            iconsLevel = new int[] { 1, 3, 5 };
        }
    }

    public void SetByInfType(EInfType infType)
    {
        if (infType == EInfType.HumanNormal || 
            infType == EInfType.MonKiller)
        {
            gobjBio.SetActive(false);
            gobjHuman.SetActive(true);
        }
        else if (infType == EInfType.MonLv1 ||
            infType == EInfType.MonLv2 ||
            infType == EInfType.MonLv3 ||
            GTool.IsVMonType(infType) ||
            GTool.IsVMatrixType(infType))
        {
            gobjBio.SetActive(true);
            gobjHuman.SetActive(false);
            int level = Type2Level(infType);
            txtBioLevel.text = "LV " + level;
            // iconsBio needs at least as many entries as iconsLevel. Example: thresholds 1, 3, 5
            // and level 3 turn the first two icons white and the third black.
            for (int i = 0; i < iconsLevel.Length;i++ )
            {
                int val = iconsLevel[i];
                if (level >= val)
                {
                    iconsBio[i].color = Color.white;
                }
                else
                {
                    iconsBio[i].color = Color.black;
                }
            }
        }
        else if (infType == EInfType.MonLv4)
        {
            // MonLv4 hides both panels; types matched by no branch leave them unchanged.
            gobjBio.SetActive(false);
            gobjHuman.SetActive(false);
        }
    }

    string GetSpriteIcon(int leve)
    {
        string result = string.Empty;
        // Levels outside 1 to 3 get an empty sprite name.
        switch (leve)
        {
            case 1:
                result = "mult_state_0";
                break;
            case 2:
                result = "mult_state_1";
                break;
            case 3:
                result = "mult_state_1";
                break;
            default:
                break;
        }
        return result;
    }

    private int Type2Level(EInfType type)
    {
      return  GTool.BioInfType2Level(type);
    }

    public void SetVisible(bool visible)
    {
        this.gameObject.SetActive(visible);
    }

    /// <summary>
    /// 玩家攻击加成
    /// </summary>
    /// <param name="atkPer">玩家攻击倍数。例:120%，atkPer = 1.2f 伤害=基础*atkPer </param>
    public void SetHumanAtkPer(float atkPer)
    {
        if (atkPer < 0)
        {
            this.txtHumanAtkper.text = string.Empty;
        }
        else
        {
            // Shows the bonus above 1x as a whole percent: atkPer 1.2 gives 0.2 formatted with p0,
            // about 20%; a negative value clears the label.
            this.txtHumanAtkper.text = LanguageManager.GetText("FIGHT_LABEL_ATTACKBONUS")+(atkPer-1).ToString("p0");
        }
    }

    static public GameObject Load(GameObject root)
    {
        GameObject go = Resources.Load("Hud/UIFightComponent/UIFightPart/PartINF", typeof(GameObject)) as GameObject;
        // The instance is parented to root and its local transform reset by ExpandTools.
        go = Instantiate(go) as GameObject;
        go.transform.parent = root.transform;
        ExpandTools.Reset(go.transform);
        return go;
    }
    
}
