/*
 * Room state for one e-sports match. AddSelf builds a PlayerData for the local player from
 * GameProData and the current uav equipment, then makes it the room's only player.
 */
using UnityEngine;
using Combat.Data;

public class ESRoomData {
   public int matchId;
   public int leftTime;
   public int modelId;
   public int mapId;
   public bool lastFight;
   public PlayerData[] players;
   public string matchName;
   public int needPlayers;
   private EESMatchType matchType;
   public EESMatchType MatchType {
       get { return matchType; }
       set { matchType = value; }
   }

   public void AddSelf() {
       PlayerData data = new PlayerData();
       data.id = GameProData.Inst().player.me.playerID;
       data.name = GameProData.Inst().player.me.playerName;
       // The level and VIP level are cast to byte, so values above 255 wrap around.
       data.lv = (byte)GameProData.Inst().player.me.level;
       data.vipLv = (byte)GameProData.Inst().player.me.vipLevel;
       //图标设置
       data.icon = GameProData.Inst().player.me.icon;
       data.postion = 0;
       data.troops = 1;
       data.skinid = GameProData.Inst().player.me.modelId;

       data.CountryId = GameProData.Inst().player.me.CountryFlagId;

       int equipId = GameProData.Inst().equipList.GetCurUavID();
       CSEquipData csEquipData = ServerEquipData.Inst().GetCsEquipDataById(equipId);
                
       // Without equipment data for the current uav id, both uav fields are set to 0.
       if (csEquipData != null)
       {
           data.uavid = csEquipData.vXmlId;
           data.uavLv = csEquipData.gunLevel;
       }
       else
       {
           data.uavid = 0;
           data.uavLv = 0;
       }
       //捆绑科技天赋加成信息
       ServerEquipData.Inst().SetUavDataToPlayerData(data);
       // Replaces any earlier players array instead of appending to it.
       players = new PlayerData[]{data};
   }
}
