/*
 * Level-up rank display. Start looks up the rank rows for the level stored before levelling
 * (PreData) and for the current level, and sets both icons at once. It shows the previous rank's
 * name and level first, then swaps the text to the new rank after a delay.
 */
using UnityEngine;

public class LevelUp_New : MonoBehaviour
{
    public UILabel LevelLbl;
    public UILabel LevelName;
    public UISprite PreIcon;
    public UISprite NextIcon;

    private Levelup preLevel;
    private Levelup curLevel;

    void Start()
    {
        preLevel = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(GameProData.Inst().player.PreData.level);
        curLevel = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(GameProData.Inst().player.me.level);
        if (preLevel != null)
        {
            PreIcon.spriteName = preLevel.icon;
            PreIcon.atlas = UITools.UpdateAtlas(PreIcon.spriteName);
            LevelName.text = preLevel.name;
            LevelLbl.text = UITools.GetLevelStr(preLevel.level);
        }
        if (curLevel != null)
        {
            NextIcon.spriteName = curLevel.icon;
            NextIcon.atlas = UITools.UpdateAtlas(NextIcon.spriteName);
        }
        // ChangeName runs 0.6 seconds later and reads curLevel, which must be set by then. The
        // text then switches from the old rank to the new one.
        Invoke("ChangeName", 0.6f);

    }

    public void ChangeName()
    {
        LevelName.text = curLevel.name;
        LevelLbl.text = UITools.GetLevelStr(curLevel.level);
    }

    public void ClosePanel()
    {
        Destroy(this.gameObject);
    }
}
