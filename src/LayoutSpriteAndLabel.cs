/*
 * Lays out a horizontal row of icon and label pairs under this NGUI object. AddSpriteAndStrVal
 * queues a sprite name and a text. RePosition clones, reuses or destroys child widgets from the
 * preIcon and preLabel templates to match the queue, fills them in, and places each pair from left
 * to right. Clear empties only the queued data; the widgets stay until the next RePosition.
 */
using UnityEngine;
using System.Collections.Generic;

public class LayoutSpriteAndLabel : MonoBehaviour
{
    public EPivot pivot;
    public GameObject preIcon;
    public GameObject preLabel;
    /// <summary>
    /// 项间隔
    /// </summary>
    [Tooltip("项间隔")]
    public int interval = 5;
    /// <summary>
    /// 图片与文本间隔像素
    /// </summary>
    [Tooltip("图片与文本间隔像素")]
    public int intervalIconAndTxt = 3;

    /// <summary>
    /// Widget lists are index-aligned with spriteNames and strVals, and a null entry stands for an
    /// empty string at that position.
    /// </summary>
    List<UISprite> icons = new List<UISprite>();
    List<UILabel> txts = new List<UILabel>();

    List<string> spriteNames = new List<string>();
    List<string> strVals = new List<string>();

    /// <summary>
    /// Existing slots are destroyed when their text is empty and created when missing. New slots
    /// get null or a fresh clone. The callback then receives the slot, possibly null, with its
    /// string. Slots past content.Count are left untouched.
    /// </summary>
    void CreateAndCheck<T>(GameObject prefab, List<string> content, List<T> p,Callback<T,string> onCallback) where T : UIWidget
    {
        for (int i = 0; i < content.Count; i++)
        {
            string str = content[i];
            if (p.Count > i)
            {
                if (string.IsNullOrEmpty(str))
                {
                    if (p[i] != null)
                    {
                        Destroy(p[i].gameObject);
                        // Destroy takes effect only at the end of the frame, so the slot is set to
                        // null now so that later checks see it as empty.
                        p[i] = null;
                    }
                }
                else
                {
                    if (p[i] == null)
                    {
                        GameObject go = NGUITools.AddChild(gameObject, prefab);
                        p[i] = go.GetComponent<T>();
                    }
                }
            }
            else
            {
                if (string.IsNullOrEmpty(str))
                {
                    p.Add(null);
                }
                else
                {
                    GameObject go = NGUITools.AddChild(gameObject, prefab);
                    p.Add(go.GetComponent<T>());
                }
            }
            if (onCallback != null)
            {
                onCallback(p[i], str);
            }
        }
    }
    void OnCallbackSpr(UISprite spr,string content)
    {
        Debug.Log("OnCallbackSpr >> " + spr + " ; " + content);
        if (spr != null)
        {
            UITools.SetHotSprite(spr, content);
            GTool.MakeSpritePerfectByHeight(spr, spr.height);
        }
    }
    void OnCallbackLb(UILabel lb, string content)
    {
        Debug.Log("OnCallbackLb >> " + lb + " ; " + content);
        if(lb != null)
        {
            lb.text = content;
        }
    }
    public void RePosition()
    {
        float y = 0;
        CreateAndCheck<UISprite>(preIcon, spriteNames, icons,OnCallbackSpr);
        CreateAndCheck<UILabel>(preLabel, strVals, txts, OnCallbackLb);

        // The row starts at x = 10 unless pivot is Left, which starts it at 0; no other pivot
        // value changes the layout.
        float initX = 10;
        if (pivot == EPivot.Left)
        {
            initX = 0;
        }
        float offsetX = initX;
        // Driven by the label count, so slots left over from an earlier, longer list are hidden
        // instead of destroyed.
        for (int i = 0; i < txts.Count; i++)
        {
            if (i >= spriteNames.Count)
            {
                if (icons[i] != null)
                {
                    icons[i].gameObject.SetActive(false);
                }
                if (txts[i] != null)
                {
                    txts[i].gameObject.SetActive(false);
                }
            }
            else
            {
                UISprite icon = icons[i];
                UILabel lb = txts[i];
                //positon x
                if (icon != null)
                {
                    // Widgets are centred, so half the width is added before and half after.
                    // Example: start 0, icon 40 wide, label 60 wide, gaps 3 and 5 put the icon at
                    // 20, the label at 73, and the next pair's start at 108.
                    offsetX += icon.width / 2;
                    icon.transform.localPosition = new Vector3(offsetX, 0, 0);
                    offsetX += icon.width / 2;
                    if (lb != null)
                    {
                        offsetX += intervalIconAndTxt;
                    }
                    icon.gameObject.SetActive(true);
                }
                if (lb != null)
                {
                    offsetX += lb.printedSize.x / 2;
                    lb.transform.localPosition = new Vector3(offsetX, 0, 0);
                    offsetX += lb.printedSize.x / 2;
                    lb.gameObject.SetActive(true);
                }
                offsetX += interval;
            }
        }
        // The templates are hidden so that only their clones are visible.
        preIcon.SetActive(false);
        preLabel.SetActive(false);
    }
    public void AddSpriteAndStrVal(string name,string strVal)
    {
        Debug.Log("AddSpriteAndStrVal >> " + name + " ; " + strVal);
        spriteNames.Add(name);
        strVals.Add(strVal);
        Debug.Log(spriteNames.ToLog() + " - " + strVals.ToLog());
    }
    public void Clear()
    {
        spriteNames.Clear();
        strVals.Clear();
    }
}
