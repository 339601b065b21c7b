using UnityEngine;

public class PhotonConnectFaileManager:MonoBehaviour {
	
	public GameObject winaskdoPrefab;
	public GameObject winpromptPrefab;
	
	private bool isReConnect ;
	
	private GameObject curPromptWin;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		// Logs once when a connection returns after an ask-type prompt armed the flag.
		if(isReConnect && PhotonNetwork.connected)
		{
			Debug.Log("重新加入游戏");
			isReConnect = false;
		}
	}
	
	public void OpenPromptWin(int Type)
	{
		//1 提示 2确定取消
		if(Type==1)
		{
			Debug.Log("提示");
		}
		else
		{
			// Only the ask variant waits for reconnection.
			isReConnect = true;
			Debug.Log("2询问");
		}
	}
}
