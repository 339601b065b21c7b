/*
 * Builds the level-up digits from per-digit textures for the player's current level and wires the
 * cancel button to destroy the whole popup. Levels below 10 use one digit. Higher levels split
 * into tens on Level_Icon2 and units on Level_Icon.
 */
using UnityEngine;

public class LevelUpInfo : MonoBehaviour
{
    public GameObject CancelBtn;
    public UITexture Level_Icon;
    public UITexture Level_Icon2;
	void Start ()
    {
        int lvl = GameProData.Inst().player.me.level;
        if (lvl < 10)
        {
            Level_Icon.mainTexture =
                Resources.Load("Txus/TxusUIRound/anim_10_levelup_" + lvl) as Texture;
            Level_Icon2.gameObject.SetActive(false);
        }
        else
        {
            // For level 27, lvl/10 gives 2 for the left icon at x=-38 and lvl%10 gives 7 for the
            // right icon at x=-3. Both sit at y=29.
            Level_Icon2.mainTexture =
                Resources.Load("Txus/TxusUIRound/anim_10_levelup_" + (lvl/10)) as Texture;
            Level_Icon.mainTexture =
                Resources.Load("Txus/TxusUIRound/anim_10_levelup_" + (lvl%10)) as Texture;
            Level_Icon2.gameObject.SetActive(true);
            Level_Icon2.transform.localScale = Vector3.one;
            Level_Icon.transform.localPosition = new Vector3(-3, 29, 0);
            Level_Icon2.transform.localPosition = new Vector3(-38, 29, 0);
        }
        UIEventListener.Get(CancelBtn).onClick = (GameObject btn) =>
        {
            Destroy(this.gameObject);
        };
	}
	
}
