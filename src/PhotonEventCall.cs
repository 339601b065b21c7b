/*
 * Routes Photon custom events. InitEvent attaches OnEventHandler to PhotonNetwork.OnEventCall. The
 * handler deals with message boxes and the next-step event itself and forwards any other non-null
 * payload to one of two static callbacks, chosen by whether the payload is an object array. The
 * send methods wrap PhotonNetwork.RaiseEvent with no options.
 */
using Combat;
using UnityEngine;
using Fighting;
using Combat.Game;
using Combat.Data;
using Broadcast;

public class PhotonEventCall : ObjDebug
{
	public static Callback<byte, object[]> onEventCall;
	public static Callback<byte, object> onEventOneParameterCall;
	public static void InitEvent()
	{
		// Attaches only while no handler is set, so repeated calls do not add the handler twice.
		if (PhotonNetwork.OnEventCall == null)
		{
			PhotonNetwork.OnEventCall += new PhotonNetwork.EventCallback(PhotonEventCall.OnEventHandler);
		}
	}
	public static void OnClose()
	{
		if (PhotonNetwork.OnEventCall != null)
			PhotonNetwork.OnEventCall -= new PhotonNetwork.EventCallback(PhotonEventCall.OnEventHandler);
	}
	public static void OnEventHandler(byte eventCode, object content, int senderId)
	{
		switch (eventCode)
		{
			case (byte)PhotonNetR.MessageBox:
				// The payload is cast straight to string for the info queue.
				string text = (string)content;
				InfoQueue.I.Enqueue(text);
				break;
			case (byte)PhotonNetR.Res_To_Next_Step:
				{
					// The weapon cache is copied before StartMap runs.
					GameProData.Inst().equipList.weaponCache.Copy();

					// Requires a __Lobby object that carries a ConnectMenu.
					GameObject.Find("__Lobby").GetComponent<ConnectMenu>().StartMap();
					break;
				}
			default:
				if (content != null)
				{
					// Arrays go to onEventCall and anything else to onEventOneParameterCall. Null
					// payloads reach neither.
					bool flag = content is object[];
					if (PhotonEventCall.onEventCall != null && flag)
					{
						PhotonEventCall.onEventCall(eventCode, (object[])content);
					}
					if (PhotonEventCall.onEventOneParameterCall != null && !flag)
					{
						PhotonEventCall.onEventOneParameterCall(eventCode, content);
					}
				}
				break;
		}
	}
	public static void SendToServer(byte key)
	{
		PhotonNetwork.RaiseEvent(key, null, true, null);
	}
	public static void SendToServer(byte key, object[] data)
	{
		PhotonNetwork.RaiseEvent(key, data, true, null);
	}
	public static void SendByteStream(byte key, object data, bool sendReliable)
	{
		// This method and the three-argument SendToServer let the caller choose reliability. The
		// other sends always send reliably.
		PhotonNetwork.RaiseEvent(key, data, sendReliable, null);
	}
	public static void SendToServer(byte key, object[] data, bool sendReliable)
	{
		PhotonNetwork.RaiseEvent(key, data, sendReliable, null);
	}
	public static void SendToServer(byte key, int owner)
	{
		// The owner id is the whole payload, so receivers get it through the one-parameter path.
		PhotonNetwork.RaiseEvent(key, owner, true, null);
	}
}
