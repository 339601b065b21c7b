/*
 * Draws a chat transcript, rebuilding all message labels whenever isRefresh is set and data
 * exists. Messages from the local player use the right prefab at x 200 and others the left prefab
 * at x -200. Labels are stacked by a growing curY.
 */
using System.Collections.Generic;
using UnityEngine;

public class OutputPanelManager : BaseWin {
	public GameObject LeftLabelPrefab;
	public GameObject RightLabelPrefab;

	public DataFriendChat _data;
	private List<GameObject> msgList = new List<GameObject>();
	private int curY;
	public bool isRefresh;

	void Start () {
	
	}

	void Update () {
		if (isRefresh && _data != null)
		{
			ClearAll();
			int count = _data.msgList.Count;
			// Walks msgList from the last index down to 0; e.g. with 3 messages it reads 2, 1, 0,
			// so the last entry sits at y 0 and earlier ones at larger y.
			while ((count -= 1) > -1)
			{
				DataMessage msgData = _data.msgList[count];
				// The side is chosen by comparing the sender name with the player's own name, not
				// by id.
				if (msgData.name == GameProData.Inst().player.me.playerName)
				{
					AddLabelForRight(msgData.msg);
				}
				else
				{
					AddLabelForLeft(msgData.msg);
				}
			}
			isRefresh = false;
		}
	}

	private void AddLabelForLeft(string msg)
	{
		GameObject tempObj = (GameObject)Instantiate(LeftLabelPrefab);
        tempObj.transform.parent = m_selfTransform;
		tempObj.transform.localScale = new Vector3(1,1,1);
		tempObj.transform.localPosition = new Vector3(-200, curY, tempObj.transform.localPosition.z);
		tempObj.GetComponent<UILabel>().text = msg;
		// The next label starts this label's height further along y.
		curY += tempObj.GetComponent<UILabel>().height;
		msgList.Add(tempObj);
	}

	private void AddLabelForRight(string msg)
	{
		GameObject tempObj = (GameObject)Instantiate(RightLabelPrefab);
		tempObj.transform.parent = m_selfTransform;
		tempObj.transform.localScale = new Vector3(1, 1, 1);
		tempObj.transform.localPosition = new Vector3(200, curY, tempObj.transform.localPosition.z);
		tempObj.GetComponent<UILabel>().text = msg;
		curY += tempObj.GetComponent<UILabel>().height;
		msgList.Add(tempObj);
	}

	private void ClearAll ()
	{
		int count = msgList.Count;
		for (int i = 0; i < count; i++)
		{
			Destroy(msgList[i]);
		}
		// curY is reset so the rebuilt transcript starts again at y 0.
		msgList = new List<GameObject>();
		curY = 0;
	}
}
