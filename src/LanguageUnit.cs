/*
 * Records which child widgets depend on language assets and re-points them when LanguageCache
 * reloads. The Fetch context-menu commands scan the children with a filter for each widget type
 * and store the matches as Unit objects in serialized arrays. At runtime Awake subscribes
 * OnRefresh to LanguageCache.onRefresh and runs it once. OnRefresh assigns each recorded sprite
 * the cached atlas of the same name and each recorded label the local font. Texture units are
 * collected but are not touched by OnRefresh.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class LanguageUnit : MonoBehaviour
{
    [Serializable]
    public class UnitSpr : Unit
    {
        public UISprite item;
        public string atlas;

        /// <summary>
        /// The atlas name comes from the assigned atlas; otherwise it is the first four characters
        /// of a sprite name longer than four, e.g. "icon_sword" gives "icon".
        /// </summary>
        public override void Parse(Component spr)
        {
            UISprite itemspr = spr as UISprite;
            this.item = itemspr;
            if (itemspr.atlas != null)
            {
                atlas = itemspr.atlas.name;
            }
            else if (itemspr.spriteName != null && itemspr.spriteName.Length > 4)
            {
                atlas = itemspr.spriteName.Substring(0, 4);
            }
        }

        /// <summary>
        /// The argument is ignored; the atlas is looked up by its stored name each time, and a name
        /// not found leaves the sprite's current atlas in place.
        /// </summary>
        public override void SetObject(UnityEngine.Object obj)
        {
            if (item != null)
            {
                UIAtlas item_atlas = LanguageCache.I.GetAtlasByName(atlas);
                if (item_atlas != null)
                {
                    item.atlas = item_atlas;
                }
            }
        }
    }

    [Serializable]
    public class UnitLabel : Unit
    {
        public UILabel item;
        public string font;

        public override void Parse(Component spr)
        {
            UILabel itemspr = spr as UILabel;
            this.item = itemspr;
            // The label must have a trueTypeFont; OnFilterLabel only accepts labels that do.
            this.font = itemspr.trueTypeFont.name;
        }

        public override void SetObject(UnityEngine.Object obj)
        {
            if (item != null)
            {
                Font font = obj as Font;
                item.trueTypeFont = font;
            }
        }
    }

    [Serializable]
    public class UnitTex : Unit
    {
        public UITexture item;
        public string mainTex;

        public override void Parse(Component spr)
        {
            UITexture itemspr = spr as UITexture;
            this.item = itemspr;
            this.mainTex = itemspr.mainTexture.name;
        }

        public override void SetObject(UnityEngine.Object obj)
        {

            Texture item_tex = obj as Texture;
            this.item.mainTexture = item_tex;

        }
    }
    delegate bool OnFilter(Component item);

    /// <summary>
    /// FetchUnit's new() constraint means every subclass needs a public parameterless constructor.
    /// </summary>
    public abstract class Unit
    {
        public virtual void Parse(Component widget) { }
        public virtual void SetObject(UnityEngine.Object obj) { }
    }


    public UnitSpr[] mult;
    public UnitTex[] texs;
    public UnitLabel[] label;

    private bool isInit = false;

    public void Awake()
    {
        if (!isInit)
        {
            if (LanguageCache.I != null)
            {
                LanguageCache.I.onRefresh += OnRefresh;
            }
        }
        OnRefresh();
    }

    public void OnDestroy()
    {
        if (!isInit)
        {
            if (LanguageCache.I != null)
            {
                LanguageCache.I.onRefresh -= OnRefresh;
            }
        }
    }

    private void OnRefresh()
    {
        int i = 0;
        int length = 0;
        // Sprites are refreshed on every call, whereas labels are refreshed only once a local font
        // has been loaded.
        length = mult.Length;
        for (i = 0; i < length; i++)
        {
            mult[i].SetObject(null);
        }

        if (LanguageCache.I != null)
        {
            Font font = LanguageCache.I.GetLocalFont();
            if (font != null)
            {
                length = label.Length;
                for (i = 0; i < length; i++)
                {
                    label[i].SetObject(LanguageCache.I.GetLocalFont());
                    if (label[i].item != null)
                    {
                        // After the font is swapped, the label's OnRefreshLanguage is called.
                        label[i].item.OnRefreshLanguage();
                    }
                }
            }
        }
    }

    [ContextMenu("Fetch Language Label and Sprite(mult)")]
    public void Fetch()
    {
        // This version keeps only "mult" sprites; FetchLabelAndSprite also keeps "icon" sprites.
        FetchUnit<UnitSpr, UISprite>(ref mult, OnFilterSpr);
        FetchUnit<UnitTex, UITexture>(ref texs, OnFilterTex);
        FetchUnit<UnitLabel, UILabel>(ref label, OnFilterLabel);
    }

    /// <summary>
    /// 作用:UIRoot 下的图片需要特殊处理的是 icon或是mult 开头的图片
    /// </summary>
    [ContextMenu("Fetch Language Label and Sprite(mult&icon)")]
    public void FetchLabelAndSprite()
    {
        FetchUnit<UnitSpr, UISprite>(ref mult, OnFilterSprAndIcon);
        FetchUnit<UnitTex, UITexture>(ref texs, OnFilterTex);
        FetchUnit<UnitLabel, UILabel>(ref label, OnFilterLabel);
    }

    private bool OnFilterSpr(Component cpt)
    {
        UISprite spr = cpt as UISprite;
        if (spr == null || (spr.atlas == null && spr.spriteName == null))
        {
            Debug.Log("ERROR : OnFilter >>" + spr);
            return false;
        }
        if (spr.atlas != null && spr.atlas.name.Equals("mult"))
        {
            return true;
        }
        else if (spr.spriteName.Length > 4)
        {
            return spr.spriteName.Substring(0, 4).Equals("mult");
        }
        return false;
    }

    private bool OnFilterSprAndIcon(Component cpt)
    {
        UISprite spr = cpt as UISprite;
        if (spr == null) { return false; }
        if (spr == null || (spr.atlas == null && spr.spriteName == null))
        {
            Debug.Log("ERROR : OnFilter >>" + spr);
            return false;
        }
        if (spr.atlas != null)
        {
            if (spr.atlas.name.Equals("mult") || spr.atlas.name.Equals("icon"))
            {
                return true;
            }
        }

        if (spr.spriteName.Length > 4)
        {
            return spr.spriteName.Substring(0, 4).Equals("mult") || spr.spriteName.Substring(0, 4).Equals("icon");
        }
        return false;
    }

    private bool OnFilterLabel(Component cpt)
    {
        UILabel label = cpt as UILabel;
        if (label == null) { return false; }
        if (label.trueTypeFont == null)
        {
            Debug.Log("ERROR : OnFilterLabel >>" + label);
            return false;
        }

        // The comparison ignores case, so a font named "LocalFont" matches.
        return label.trueTypeFont.name.ToLower().Equals("localfont");
    }

    private bool OnFilterTex(Component cpt)
    {
        UITexture tex = cpt as UITexture;
        if (tex.mainTexture == null)
        {
            Debug.Log("ERROR : OnFilterTex >>" + tex);
            return false;
        }

        // Unlike the sprite filters, a texture name of exactly four characters can match, e.g.
        // "mult".
        if (tex.mainTexture.name.Length >= 4)
        {
            return tex.mainTexture.name.Substring(0, 4).Equals("mult");
        }
        return false;
    }

    private void FetchUnit<T, U>(ref T[] arr, OnFilter filter)
        where T : Unit, new()
        where U : Component
    {
        List<T> templist = new List<T>();
        // Passing true includes inactive children as well as this object itself.
        U[] item_cp = transform.GetComponentsInChildren<U>(true);
        for (int i = 0, length = item_cp.Length; i < length; i++)
        {
            if (filter(item_cp[i]))
            {
                T temp = new T();
                temp.Parse(item_cp[i]);
                templist.Add(temp);
            }
        }
        // The array is replaced outright, so units gathered by an earlier fetch are discarded.
        arr = templist.ToArray();
    }
}
