// Replaces Photon PUN: PhotonHandler, the component on "PhotonMono" that dispatches the incoming messages each frame.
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

	protected void Update()
	{
		if (PhotonNetwork.isMessageQueueRunning)
		{
			PhotonNetwork.networkingPeer.DispatchIncomingCommands();
		}
	}
}
