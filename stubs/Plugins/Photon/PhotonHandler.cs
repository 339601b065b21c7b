// Replaces Photon PUN: PhotonHandler, the component on "PhotonMono" that dispatches the incoming messages each frame
// and runs the room server's clock.
using UnityEngine;

public class PhotonHandler : MonoBehaviour
{
	public static PhotonHandler SP;

	protected void Awake()
	{
		if (SP != null && SP != this && SP.gameObject != null)
		{
			DestroyImmediate(SP.gameObject);
		}
		SP = this;
		DontDestroyOnLoad(gameObject);
	}

	private float nextSerialize;

	protected void Update()
	{
		if (PhotonNetwork.isMessageQueueRunning)
		{
			PhotonNetwork.networkingPeer.DispatchIncomingCommands();
			// PUN's sendRateOnSerialize: ten times a second.
			if (Time.time >= nextSerialize)
			{
				nextSerialize = Time.time + 0.1f;
				PhotonNetwork.networkingPeer.SerializeViews();
			}
		}
		LocalRoomServer.Tick();
	}
}
