/*
 * Survives scene loads; on quit, saves collected logs then closes the server connection.
 */
using UnityEngine;

public class SocketClose : MonoBehaviour
{
	void Awake()
	{
		DontDestroyOnLoad(this.gameObject);
	}

	void OnDestroy()
	{
	}

	void OnApplicationQuit()
	{
		LogCollect.Inst.Save();
		NetSendToServer.Close();
	}
}
