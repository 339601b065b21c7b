/*
 * Draws one chat line. In Start it fills the level icon, VIP badge and head portrait from _data,
 * builds a rich-text message with the sender name wrapped in a url tag, sizes the box collider to
 * the label height, and asks parent objects to reposition through SendMessageUpwards. Voice
 * messages (content_type 1) hide the text label and show the voice widget instead. OnClick stores
 * a tapped name in winAllChatManager's static ClickData and ClickPos fields before messaging
 * upward. PlayChatItemVoice fades the background music down with a coroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class ChatItemManager : BaseWin
{
    /// <summary>
    /// Set in Start to the label height plus 10 and exposed by selfHeight. It reads 0 until Start
    /// has run.
    /// </summary>
    private int m_selfSpriteHeight;
    public DataChatMessage _data;
    public UISprite m_selfSprite;
    public UILabel MessageLabel;
    public UISprite faceSprite;
    public UISprite levelSprite;
    public UISprite HornSprite;//小喇叭
    public UILabel NameLabel;
    public UISprite VipSpr;
    public GameObject mVoiceChat;

    public bool _isSingle = false;

    public bool isCanClickName = true;

    private void Start()
    {
        if (mVoiceChat)
        {
            mVoiceChat.SetActive(false);
        }
        if (_isSingle)
        {
            // Narrows the label by 10 before the text is set and its height is read.
            MessageLabel.width -= 10;
        }
        string nameString = GameStaticData.GetNormalName(_data.chatPlayerName);
        // Levels of 0 or less fall back to honor level 1, so the lookup always gets a positive
        // level.
        Levelup pHerolv = XmlsManager.Inst.levelup.GetHonorLvDataByLevel(_data.level > 0 ? _data.level : 1);
        if (pHerolv != null)
        {
            updateSpriteImage(faceSprite.transform, "LevelSprite", pHerolv.icon, false, UITools.UpdateAtlas(pHerolv.icon));
        }

        ShowVip();

        string showHornContent = string.Empty;
        // VIP senders get five leading spaces ahead of the name; non-VIP senders get none.
        string showVipIconStr = _data.vipLevel > 0 ? "     " : string.Empty;
        updateLabelShow(m_selfTransform, "TypeLabel", showHornContent);

        string msgestr = _data.message;
        if (_data.vipLevel > 0)
        {
            // [FF0000]...[-] is NGUI colour markup, so only the message text of VIP senders turns
            // red and the name keeps its default colour.
            msgestr = "[FF0000]" + _data.message + "[-]";
        }
        // The name sits inside a url tag with the key "name". OnClick depends on GetUrlAtPosition
        // returning exactly that key.
        MessageLabel.text = showVipIconStr + "[url=name]" + nameString + "[/url]: " + msgestr;
        m_selfSpriteHeight = MessageLabel.height + 10;

        Vector3 tempSize = this.gameObject.GetComponent<BoxCollider>().size;
        this.gameObject.GetComponent<BoxCollider>().size = new Vector3(tempSize.x, m_selfSpriteHeight, tempSize.z);
        // The centre moves down by half the height, so the collider hangs below the pivot. For
        // example, a label height of 25 gives a height of 35 and a centre y of -17, because of
        // integer division.
        this.gameObject.GetComponent<BoxCollider>().center = new Vector3(0, -m_selfSpriteHeight / 2, 0);

        // Sent after the height is known, so a parent handler can lay out the items again using
        // selfHeight. A receiver is not required.
        base.gameObject.SendMessageUpwards("ReSetPlace", SendMessageOptions.DontRequireReceiver);
        // Voice messages use the voice widget only when one is assigned; otherwise the text layout
        // is kept.
        if (_data.content_type == 1 && (mVoiceChat != null))
        {
            NameLabel.gameObject.SetActive(true);
            MessageLabel.gameObject.SetActive(false);
            mVoiceChat.SetActive(true);
            if (_data.vipLevel > 0)
            {
                // The voice widget sits 30 units further right for VIP senders than for others.
                mVoiceChat.transform.localPosition = new Vector3(135, 0, 0);
            }
            else
            {
                mVoiceChat.transform.localPosition = new Vector3(105, 0, 0);
            }
           
            UILabel tmp_LAB = mVoiceChat.GetComponentInChildren<UILabel>();
            tmp_LAB.text = "" + _data.message + "\"";
            mVoiceChat.GetComponent<BoxCollider>().size += new Vector3(0, 0, 10);
            NGUITools.UpdateWidgetCollider(mVoiceChat);
            NGUITools.UpdateWidgetCollider(base.gameObject);
        }
        UITools.SetHeadPortrait(faceSprite, _data.icon);
    }

    /// <summary>
    /// Moves the music volume between 0 and the player's saved level at 2 units per second, calling
    /// SetMusic every frame. For example, a saved level of 1 fades to 0 in about half a second.
    /// Passing true ramps up from 0; passing false ramps down from the saved level.
    /// </summary>
    IEnumerator coSetMusic(bool isopen)
    {
        float mMusicPrefs = SystemSetStaticData.PlayerSetMusic;
        float currMusic = 0;
        if (isopen)
        {
            currMusic = 0;
            winAllChatManager.isPlayVoiceCloseBgMusic = false;
        }
        else
        {
            currMusic = mMusicPrefs;
            // The flag is true while music is being faded down for voice playback and false while
            // it is being restored.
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
        // Only starts the fade-down. coSetMusic(true) is the path that restores the volume.
        StartCoroutine(coSetMusic(false));
    }
    private void ShowVip()
    {
        GameObject pGameObject = getGameObjForEvent(faceSprite.transform, "VipTypeSprite");
        UISprite pSprite = (pGameObject == null ? null : pGameObject.GetComponent<UISprite>());

        pGameObject = getGameObjForEvent(faceSprite.transform, "VipLevelSprite");
        VipSpr = (pGameObject == null ? null : pGameObject.GetComponent<UISprite>());
        if (VipSpr != null)
        {
            ChatItemVipManager.ItemVip(_data.vipLevel, VipSpr);
        }
    }

    private void OnClick()
    {
        // Only a tap that lands on the name link returns "name"; taps on the rest of the text are
        // ignored.
        string value = MessageLabel.GetUrlAtPosition(UICamera.lastHit.point);
        if (value == "name")
        {
            // The click data travels through static fields, so the handler of OnClickPlayerName
            // must read ClickData and ClickPos rather than message arguments.
            winAllChatManager.ClickData = _data;
            winAllChatManager.ClickPos = UICamera.lastHit.point;
            base.gameObject.SendMessageUpwards("OnClickPlayerName", SendMessageOptions.DontRequireReceiver);
        }
    }

    public int selfHeight{
        get
        {
            return m_selfSpriteHeight;
        }
    }
}
