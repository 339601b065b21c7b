/*
 * Draws one scoreboard row from a DataFightInfo. SetData stores the data and marks the row dirty,
 * and Update rewrites rank, name, kill count, score and level sprite, or blanks them when the data
 * is null. With a UIToggle on the object, the color is recomputed and the row rewritten every
 * frame. Clicks send the data, or a null notice, up to parent handlers.
 */
using UnityEngine;

public class FightInfoItemDataManager : BaseWin
{
    private string vColor = "[000000]";

    private bool isRefresh = false;

    private UIToggle selfToggle;

    public string SecletedColor = "[000000]";

    public DataFightInfo _data;

    public UISprite BestSprite;

    void Start()
    {
        selfToggle = this.gameObject.GetComponent<UIToggle>();
        UIEventListener.Get(gameObject).onClick = this.OnClickThis;
    }

    void Update()
    {
        if (selfToggle != null)
        {
            if (selfToggle.value)
            {
                vColor = "[000000]";
            }
            else
            {
                vColor = "[ffffff]";
            }

            // The local player's own row is drawn in gold, overriding the toggle color.
            if (_data!=null && _data.PlayerId == GameProData.Inst().player.me.playerID)
            {
                vColor = "[ffbf01]";
            }

            // Setting this every frame means rows with a toggle are redrawn each frame, not only
            // after SetData.
            isRefresh = true;
        }


        if (isRefresh)
        {
            if (_data == null)
            {
                updateLabelShow(this.gameObject.transform, "RankLabel", string.Empty);
                updateLabelShow(this.gameObject.transform, "NameLabel", string.Empty);
                updateLabelShow(this.gameObject.transform, "NumberLabel", string.Empty);
                updateLabelShow(this.gameObject.transform, "ScoreLabel", string.Empty);
                updateSpriteImage(this.gameObject.transform, "LevelSprite", string.Empty, false, null);

                // StatLabel is optional on the row and is only cleared when present.
                if (getGameObjForEvent(this.gameObject.transform, "StatLabel") != null)
                {
                    updateLabelShow(this.gameObject.transform, "StatLabel", string.Empty);
                }

                if (BestSprite != null)
                {
                    BestSprite.gameObject.SetActive(false);
                }
            }
            else
            {
                updateLabelShow(this.gameObject.transform, "RankLabel", vColor + _data.Rank.ToString());
                updateLabelShow(this.gameObject.transform, "NameLabel", vColor + _data.PlayerName);

                string vscore = string.Empty;
                // Infection modes show kills over survive instead of deaths. Kills 5, infKills 2
                // and Deaths 3 give 7/3 in other modes.
                if (CreateAndFastJoinManager.GameMode == "Inf" || PhotonTool.lastRoomData.gameMode == "Vinf")
                {
                    vscore = (_data.Kills+_data.infKills) + "/" + _data.survive;
                }
                else
                {
                    vscore = (_data.Kills + _data.infKills) + "/" + _data.Deaths;
                }
                updateLabelShow(this.gameObject.transform, "NumberLabel", vColor + vscore);
                updateLabelShow(this.gameObject.transform, "ScoreLabel", vColor + _data.Score.ToString());
                // A RankLevel of 0 or below is looked up as level 1.
                Levelup honorLvData = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(_data.RankLevel>0? _data.RankLevel : 1);
                updateSpriteImage(this.gameObject.transform, "LevelSprite", honorLvData.icon, false,UITools.UpdateAtlas(honorLvData.icon));

                if (_data.isTheBest && BestSprite != null)
                {
                    BestSprite.gameObject.SetActive(true);
                }
                else if (!_data.isTheBest && BestSprite != null)
                {
                    BestSprite.gameObject.SetActive(false);
                }
            }

            isRefresh = false;
        }

    }

    public void SetData(DataFightInfo vData)
    {
        _data = vData;
        isRefresh = true;
    }

    void OnClickThis(GameObject go)
    {
        if (_data!=null)
        {
            // DontRequireReceiver lets the click pass without error when no parent defines the
            // handler.
            this.gameObject.SendMessageUpwards("ClickFightInfoItem", _data, SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            this.gameObject.SendMessageUpwards("ClickFightInfoItemNull", SendMessageOptions.DontRequireReceiver);
        }
    }
}
