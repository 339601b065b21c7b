/*
 * Fills one chat row from a ChatData and handles its clicks. SetData chooses the channel icon,
 * portrait, honor and VIP icons, name label, and either the text or the voice layout. SetData must
 * run before clicks do anything, since both handlers return early or do nothing without data.
 * Start wires the link button and the row itself. coSetMusic fades the background music for voice
 * playback.
 */
using System;
using System.Collections;
using UnityEngine;

namespace NewChat.part
{
	[Serializable]
	public class ChatItem : WelveraItem
	{
		public UISprite TypeIcon;
		public UISprite faceIcon;
		public UISprite levelIcon;
		public UISprite vipIcon;
		public UILabel nameLabByVip;
		public UILabel nameLab;

		public UILabel messageLab;
		public UILabel voiceTimeLab;
		public GameObject mVoiceChat;
		public UILabel timeLab;

		public GameObject EventObj;
		protected ChatData _data;
		protected Transform trans;

		//消息体中的链接回调
		public Callback<ChatData> _urlCallback;

		/// <summary>
		/// This is set-only. A value assigned before Start is replaced there by
		/// chatManager.ReceiveUrlByChat.
		/// </summary>
		public Callback<ChatData> UrlCallBack { set {_urlCallback=value; } }

		public Callback<ChatData> clickCallback;


		protected virtual void Start()
		{
			UIEventListener.Get(EventObj.gameObject).onClick += OnLabClick;
			UIEventListener.Get(gameObject).onClick += OnClickEvent;
			_urlCallback = GameProData.Inst().chatManager.ReceiveUrlByChat;
			if (trans == null)
				trans = transform;
		}

		protected virtual void OnDestroy()
		{
			UIEventListener.Get(EventObj.gameObject).onClick -= OnLabClick;	
			UIEventListener.Get(gameObject).onClick -= OnClickEvent;
			_urlCallback = null;
			clickCallback = null;
		}

		public void SetData(ChatData vData)
		{ 
			_data = vData;
			// Types inside the Chat_Type table take their sprite by index. When no atlas matches
			// that name, the pcomm atlas is used.
			if (_data.type < GameException.Chat_Type.Length)
			{
				TypeIcon.spriteName = GameException.Chat_Type[_data.type];
				UIAtlas at = UITools.UpdateAtlas(TypeIcon.spriteName);
				if (at)
				{
					TypeIcon.atlas = at;
				}
				else
				{
					TypeIcon.atlas = LanguageCache.I.GetAtlasByName("pcomm");
				}
				TypeIcon.MakePixelPerfect();
			}
			// Type 8 is set after the table lookup, so its sprite always replaces the table's.
			if (_data.type == 8)
			{//公会
				TypeIcon.spriteName = "mult_word_gonghui_lt";
				TypeIcon.atlas = UITools.UpdateAtlas(TypeIcon.spriteName);
				TypeIcon.MakePixelPerfect();
			}
			if (_data.icon != 0)
			{
				faceIcon.gameObject.SetActive(true);
				UITools.SetHeadPortrait(faceIcon, _data.icon);
			}
			else
			{
				faceIcon.gameObject.SetActive(false);
			}
			// Levels of 0 or below are looked up as level 1. If no level matches, the icon keeps
			// its previous sprite.
			Levelup vLevelupData = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(_data.lv > 0 ? _data.lv : 1) ;
			if (vLevelupData != null)
			{
				levelIcon.spriteName = vLevelupData.icon;
				levelIcon.atlas = UITools.UpdateAtlas(vLevelupData.icon);
			}
			vipIcon.spriteName = UITools.GetVipIcon(_data.vipLv);
			// Only one name label shows. VIP senders fill the VIP label and blank the plain one;
			// other senders do the reverse.
			if (_data.vipLv != 0)
			{
				nameLabByVip.text = string.Format("[{0}]", _data.name);
				nameLab.text = string.Empty;
			}
			else
			{
				nameLabByVip.text = string.Empty;
				nameLab.text = string.Format("[{0}]", _data.name);
			}
			EventObj.SetActive(false);
			// For voice rows (content_type 1) the message holds the duration, shown with a
			// trailing quote mark, so "5" becomes 5".
			if (vData.content_type == 1)
			{
				voiceTimeLab.text = _data.message +"\"";
				mVoiceChat.SetActive(true);
				messageLab.gameObject.SetActive(false);
				messageLab.text = string.Empty;
			}
			else
			{
				mVoiceChat.SetActive(false);
				messageLab.gameObject.SetActive(true);
				messageLab.text = _data.message;
				// Types 6, 7, 8, 10 and 11 show the EventObj button and tint the text green (155,
				// 226, 107 over 255). All other types use the sender's VIP color.
				if (vData.type == 6)
				{
					EventObj.SetActive(true);
					UISprite downSpr = EventObj.GetComponentInChildren<UISprite>();
					downSpr.spriteName = "mult_btn_jrgh";
					messageLab.color = new Color(155f/255, 226f/255, 107f/255);
				}
				else if (vData.type == 7)
				{//长征
					EventObj.SetActive(true);
					UISprite downSpr = EventObj.GetComponentInChildren<UISprite>();
					downSpr.spriteName = "mult_btn_jrfj";
					messageLab.color = new Color(155f/255, 226f/255, 107f/255);
				}
				else if (vData.type == 8)
				{//公会副本
					EventObj.SetActive(true);
					UISprite downSpr = EventObj.GetComponentInChildren<UISprite>();
					downSpr.spriteName = "mult_btn_jrfj";
					messageLab.color = new Color(155f/255, 226f/255, 107f/255);
				}
				else if (vData.type == 10)
				{//普通副本
					EventObj.SetActive(true);
					UISprite downSpr = EventObj.GetComponentInChildren<UISprite>();
					downSpr.spriteName = "mult_btn_jrfj";
					messageLab.color = new Color(155f/255, 226f/255, 107f/255);
				}
				else if (vData.type == 11)
				{//精英副本
					EventObj.SetActive(true);
					UISprite downSpr = EventObj.GetComponentInChildren<UISprite>();
					downSpr.spriteName = "mult_btn_jrfj";
					messageLab.color = new Color(155f/255, 226f/255, 107f/255);
				}
				else
					messageLab.color = UITools.GetVipColor(_data.vipLv);

			}

			timeLab.text = vData.DateTime.ToString("yyyy-MM-dd HH:mm:ss");
		}

		public void OnLabClick(GameObject go)
		{
			//url
			if (_data != null && _urlCallback != null)
			{
				_urlCallback(_data);
			}

		}

		public void OnClickEvent(GameObject go)
		{
			if (_data == null)
				return;
			// Clicks on the player's own messages are ignored. Otherwise the portrait position is
			// stored in the static WinNewChat.clickPos before the callback runs.
			if (_data.playerID == GameProData.Inst ().player.me.playerID)
				return;
			WinNewChat.clickPos = faceIcon.transform.position;
			if (clickCallback != null)
				clickCallback (_data);
		}


		/// <summary>
		/// Changes the music volume by 2 per second. Opening rises from 0 to the saved setting and
		/// clears isPlayVoiceCloseBgMusic; closing falls from the setting to 0 and sets it. For
		/// example, a setting of 1 at 60 fps moves about 0.033 per frame and finishes in roughly
		/// half a second.
		/// </summary>
		IEnumerator coSetMusic(bool isopen)
		{
			float mMusicPrefs = SystemSetStaticData.PlayerSetMusic;
			float currMusic = 0f;
			if (isopen)
			{
				currMusic = 0;
				winAllChatManager.isPlayVoiceCloseBgMusic = false;
			}
			else
			{
				currMusic = mMusicPrefs;
				winAllChatManager.isPlayVoiceCloseBgMusic = true;
			}
			bool isRunning = true;
			while (isRunning)
			{
				if (isopen)
				{
					currMusic += Time.deltaTime * 2;
					if (currMusic >= mMusicPrefs)
					{
						currMusic = mMusicPrefs;
						isRunning = false;
					}
				}
				else
				{
					currMusic -= Time.deltaTime * 2;
					if (currMusic <= 0)
					{
						currMusic = 0;
						isRunning = false;
					}
				}
				GameStaticData.SetMusic(currMusic);
				yield return 0;
			}
			yield return 0;
		}

		public void PlayChatItemVoice()
		{
			// Only the fade-down is started here.
			StartCoroutine(coSetMusic(false));
		}
	}


}
