/*
 * Fills the room header with the room id, mode name, player count and a map picture looked up in
 * the mode and map tables. UpdateData is the only entry point and can be called repeatedly; both
 * lookups use the ids converted to strings.
 */
using UnityEngine;

public class GvGRoomMapInfoPanel : MonoBehaviour
{
    public UILabel RoomIdLbl; //房间ID
    public UILabel RoomModeLbl; // 模式
    public UILabel RoomPeopleCountLbl; // 人数
    public UISprite RoomMapSprite; //地图
    public UISprite ModelIconSprite;//模式图片

    // Use this for initialization
    void Start()
    {

    }

    public void UpdateData(int roomid, int modeId, int mapId, int currNum, int maxpeople)
    {
        // The mode icon is optional and is always hidden here.
        if(ModelIconSprite != null)
        {
            ModelIconSprite.gameObject.SetActive(false);
        }
      
        RoomIdLbl.text = "" + roomid;

        Modes md = XmlsManager.Inst.modes.getDataById("" + modeId);
        if (md != null)
        {
            RoomModeLbl.text = md.modeMsg;

            // The current count is wrapped in NGUI color markup; for 3 of 10 players the text
            // becomes [079fff]3[-]/10.
            string str2 = string.Format("[079fff]{0}[-]/{1}", currNum, maxpeople);
            RoomPeopleCountLbl.text = str2;

            RoomMapSprite.atlas = UITools.UpdateAtlas(md.modeSpriteName);

            XmlMap map = XmlsManager.Inst.xmlMap.getDataById("" + mapId);
            // A map id with no table row falls back to the random-map picture.
            if (map == null)
            {
                RoomMapSprite.atlas = UITools.UpdateAtlas("maps_randonmap");
                RoomMapSprite.spriteName = "maps_randonmap";
            }
            else
            {
                RoomMapSprite.atlas = UITools.UpdateAtlas(map.minimapName);
                RoomMapSprite.spriteName = map.minimapName;
            }
        }
        else
        {
            // With no mode row, the mode label keeps its previous text, the count comes from the
            // global player list with an unknown maximum, and the random-map picture is used.
            RoomPeopleCountLbl.text = GameProData.Inst().playerDataList.Count + "/?";

            RoomMapSprite.atlas = UITools.UpdateAtlas("maps_randonmap");
            RoomMapSprite.spriteName = "maps_randonmap";
        }
    }
}
