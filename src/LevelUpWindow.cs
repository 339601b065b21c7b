using UnityEngine;

public class LevelUpWindow : MonoBehaviour 
{
    public UISprite OldRankIcon;

    public UISprite NewRankIcon;

    public UILabel NewRankLbl;


	void Awake ()
	{
        // Looks up the rank for the previous level and the current one. The label gets the new
        // rank's name, and a missing table entry for either level throws here.
        var oldData = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(GameProData.Inst().player.me.level - 1);
        var newData = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(GameProData.Inst().player.me.level);

        OldRankIcon.spriteName = oldData.icon;
        OldRankIcon.atlas = UITools.UpdateAtlas(OldRankIcon.spriteName);

        NewRankIcon.spriteName = newData.icon;
        NewRankIcon.atlas = UITools.UpdateAtlas(NewRankIcon.spriteName);

        NewRankLbl.text = newData.name;
	}
}
