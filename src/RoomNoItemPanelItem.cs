/*
 * Holds editor references to a notice label and sprite; no logic.
 */
using UnityEngine;

public class RoomNoItemPanelItem : MonoBehaviour
{
    public UILabel NoticeLbl;
    public UISprite NoticeSprite;
}
