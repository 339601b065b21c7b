/*
 * Holds a player's name, level, icon, online and hook strings for a list entry and writes them
 * into child labels and sprites. Awake looks up the children by name. setNameAndNum stores the
 * strings and updates each child that was found, and initShowInfo replays the stored strings.
 */
using UnityEngine;
//下属条目的属性
public class FriendsAttribute :BaseWin  {
	GameObject PlayerName;
	GameObject PlayerLv; 
	GameObject PlayerOnline;
	GameObject PlayerHook;//挂机奖励
	GameObject PlayerIcon; //玩家图标
	public string nameLab;
	public string lv;
	public string Icon;
	public string Online; 
	public string Hook;
	public bool isShow = false;
	// Use this for initialization
	void Awake () {
		// Assigned here because the child lookups below search under m_selfTransform.
		m_selfTransform=transform;
		PlayerName  =getGameObjForEvent(m_selfTransform,"name");
		PlayerLv  =	getGameObjForEvent(m_selfTransform,"LV");
		PlayerIcon = getGameObjForEvent(m_selfTransform,"icon");
		PlayerOnline = getGameObjForEvent(m_selfTransform,"Online");
		PlayerHook = getGameObjForEvent(m_selfTransform,"hook");
	}
	/// <summary>
	/// Re-applies the stored fields, e.g. values set before Awake found the children, since
	/// children not found are skipped in setNameAndNum.
	/// </summary>
	public  void  initShowInfo()
	{
		setNameAndNum(nameLab,lv,Icon,Online,Hook);
	}

	public	 void setNameAndNum(string vItemName,string vPlayerLv, string vPlayerIcon,string vPlayerOnline,string vPlayerHook  )
	{
		nameLab = vItemName;
		lv = vPlayerLv;
		Icon = vPlayerIcon;
		Online= vPlayerOnline;
		Hook = vPlayerHook;

		if(PlayerName){			
			PlayerName.GetComponent<UILabel> ().text = vItemName;}
		if(PlayerLv){
			PlayerLv.GetComponent<UILabel> ().text = vPlayerLv;}
		if(PlayerOnline){
			PlayerOnline.GetComponent<UILabel>().text = vPlayerOnline;}
		if(PlayerHook)
		{
			// The hook and icon values are sprite names, not label text.
			PlayerHook.GetComponent<UISprite>().spriteName = vPlayerHook;}
		if(PlayerIcon)
		{
			PlayerIcon.GetComponent<UISprite>().spriteName = vPlayerIcon;}

	}

	public bool IsShow
	{
		get{return isShow;}
		set{ isShow = value;}
	}
		// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
