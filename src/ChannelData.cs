/*
 * Plain record of a channel's id, name, level range and room counts.
 */
using UnityEngine;

public class ChannelData{
	public int roomNum;
	public int minLevel;
	public int maxLevel;
	public int channelId;
	public int curRoomCount;
	public string channelName;
}
