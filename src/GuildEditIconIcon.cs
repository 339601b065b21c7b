/*
 * One selectable cell in the guild icon editor, laid out according to the icon part it shows. Init
 * stores the part type, id and click callback, then sizes the sprites. Bottom icons get a lock
 * check, middle and top icons show both layers, and color parts show a plain board tinted with the
 * color for that id. A click passes the type and id to the callback unless the cell is locked, in
 * which case a bottom icon queues its description text instead.
 */
using System;
using UnityEngine;

public class GuildEditIconIcon : MonoBehaviour
{
    public UISprite Bg;
    public UISprite IconItem;
    public UISprite TopIconItem;
    public UISprite IconLock;
    public UISprite SeleteBg;
    protected ProxyGuild.GuildIcon _type;
    protected int _IconID;
    protected Action<ProxyGuild.GuildIcon, int> _OnClickCallBack;

    void Start()
    {
        UIEventListener.Get(this.gameObject).onClick = OnClickIcon;
    }

    /// <summary>
    /// Only RefreshLockState sets this, and only to true.
    /// </summary>
    private bool bLock = false;
    /// <summary>
    /// The bottom icon's entry from ProxyGuild.BottomIcon, used to match lock records and to look
    /// up the description.
    /// </summary>
    private int guildiconid;

    public void Init(ProxyGuild.GuildIcon type, int id, Action<ProxyGuild.GuildIcon, int> callBack)
    {
        _type = type;
        _IconID = id;
        _OnClickCallBack = callBack;
        string spriteName = string.Empty;
        if (type == ProxyGuild.GuildIcon.Bottom)
        {
            SeleteBg.spriteName = "comm_1_frame_yellow";
            Bg.width = 96;
            Bg.height = 96;
            IconItem.width = 92;
            IconItem.height = 92;
            SeleteBg.width = 96;
            SeleteBg.height = 96;
            spriteName = ProxyGuild.GetIconString(type, id);
            // id indexes BottomIcon directly, so it must lie within that collection's range.
            guildiconid = ProxyGuild.BottomIcon[id];
            if (IconLock != null)
            {
                // Applies the lock flag left by any earlier refresh before RefreshLockState
                // recomputes it.
                IconLock.gameObject.SetActive(bLock);
            }

            RefreshLockState();
        }
        else if (type == ProxyGuild.GuildIcon.Middle || type == ProxyGuild.GuildIcon.Top)
        {
            SeleteBg.spriteName = "comm_1_frame_yellow";
            Bg.width = 60;
            Bg.height = 60;
            IconItem.width = 87;
            IconItem.transform.localScale = new Vector3(0.71f, 0.71f, 1f);
            IconItem.height = 87;
            SeleteBg.width = 64;
            SeleteBg.height = 64;
            if (bLock && IconLock != null)
            {
                IconLock.gameObject.SetActive(false);
            }

            // Middle and Top cells both show the middle sprite for this id in IconItem and, when
            // TopIconItem exists, the top sprite for the same id there.
            spriteName = ProxyGuild.GetIconString(ProxyGuild.GuildIcon.Middle, id);
            if (TopIconItem != null)
            {
                var topName = ProxyGuild.GetIconString(ProxyGuild.GuildIcon.Top, id);
                TopIconItem.atlas = UITools.UpdateAtlas(topName);
                TopIconItem.spriteName = topName;
                TopIconItem.width = 87;
                TopIconItem.height = 87;
                TopIconItem.transform.localScale = new Vector3(0.71f, 0.71f, 1f);
                TopIconItem.gameObject.SetActive(true);
            }
        }
        else if (type == ProxyGuild.GuildIcon.MidColor || type == ProxyGuild.GuildIcon.TopColor)
        {
            SeleteBg.spriteName = "comm_1_frame_grey";
            SeleteBg.width = 73;
            SeleteBg.height = 31;
            Bg.enabled = false;
            IconItem.width = 73;
            IconItem.height = 31;
            spriteName = "comm_1_board_white";
            // Shrinks the collider to the 73 by 31 strip so that clicks match the visible bar.
            gameObject.GetComponent<BoxCollider>().size = new Vector2(73, 31);
            IconItem.color = ProxyGuild.Instance.GetIconColor(id);
        }
        // Only names containing "icon" are assigned; color cells use "comm_1_board_white", so they
        // keep their current sprite and receive only the tint.
        if (spriteName.Contains("icon"))
        {
            IconItem.atlas = UITools.UpdateAtlas(spriteName);
            IconItem.spriteName = spriteName;
        }
    }

    public void RefreshLockState()
    {
        // Does nothing until GuildIconEditPanel has lock data; a record for this cell's id with
        // Lock equal to 0 marks the cell locked, and the first such match ends the scan.
        if (GuildIconEditPanel.myGuildIconLock != null && GuildIconEditPanel.myGuildIconLock.guildicons != null && GuildIconEditPanel.myGuildIconLock.guildicons.Length > 0)
        {
            int count = GuildIconEditPanel.myGuildIconLock.guildicons.Length;
            for (int i = 0; i < count; i++)
            {
                if (GuildIconEditPanel.myGuildIconLock.guildicons[i].GuildIconId == guildiconid)
                {
                    if (GuildIconEditPanel.myGuildIconLock.guildicons[i].Lock == 0)
                    {
                        bLock = true;
                        break;
                    }
                }
            }

            if (IconLock != null)
            {
                IconLock.gameObject.SetActive(bLock);
            }
        }
    }

    private void OnClickIcon(GameObject obj)
    {
        if (bLock)
        {
            string str = string.Empty;

            // A locked cell of any other type ignores the click without feedback.
            if (_type == ProxyGuild.GuildIcon.Bottom)
            {
                Tabard tabardData = XmlsManager.Inst.GuildIcon.getDataById(guildiconid);
                if (tabardData != null)
                {
                    str = tabardData.des;
                    InfoQueue.I.Enqueue(str);
                }
            }
            return;
        }

        if (_OnClickCallBack != null)
            _OnClickCallBack(_type, _IconID);
    }

    public void OnSelete(bool selete)
    {
        SeleteBg.gameObject.SetActive(selete);
    }
}
