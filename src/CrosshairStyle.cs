/*
 * Reads crosshair layouts from a JSON string in the XML data set. Each named style is turned into
 * a CrosshairStyle object on its first request and kept in a cache. SetCrosshairStyle copies a
 * style onto the sprite slots of a CrossCrosshair: matching slots get the style's sprite,
 * placement, size and pivot, and extra slots are hidden. Load must run before any lookup, or every
 * lookup returns null.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CrosshairStyle 
{
    public class CrosshairElem
    {
        public Anchor anchor;
        public string sprite;
        public int width;
        public int height;
        public Vector3 euler;
        public Vector3 position;
        public UIWidget.Pivot pivot;
        public UIBasicSprite.Type sprType;
    }

    public enum Anchor
    {
        Top,
        Bottom,
        Left,
        Right,
        Center,
    }

    public int id;
    public Vector3 euler;
    public CrosshairElem[] items;

    /// <summary>
    /// Parsed JSON for every style, keyed by style name. It stays null until Load finds a non-empty
    /// string.
    /// </summary>
    private static System.Collections.Hashtable styles;
    /// <summary>
    /// Styles already built, so each key is parsed only once and later calls get the same shared
    /// object.
    /// </summary>
    private static Dictionary<string, CrosshairStyle> dic = new Dictionary<string, CrosshairStyle>();

    public static void Load()
    {
        // A later Load replaces the parsed table but keeps styles already cached.
        string str = XmlsManager.Xml.crosshairstyle;
        if (!string.IsNullOrEmpty(str))
            styles = MiniJsonExtensions.hashtableFromJson(str);
    }

    public static CrosshairStyle GetCrosshairStyle(string key)
    {
        if (styles == null) return null;
        // An unknown key gives null and adds nothing to the cache.
        if (styles.Contains(key))
        {
            if (dic.ContainsKey(key))
            {
                return dic[key];
            }
            else
            {
                CrosshairStyle style = new CrosshairStyle();
                Hashtable data = styles[key] as Hashtable;
                System.Collections.ArrayList arlist = data["euler"] as System.Collections.ArrayList;
                // Each vector is a JSON array of three numbers, read through ToString and
                // float.Parse, so a missing entry or a non-number throws.
                style.euler = new Vector3(float.Parse(arlist[0].ToString()), float.Parse(arlist[1].ToString()), float.Parse(arlist[2].ToString()));
                ArrayList items = data["item"] as ArrayList;
                int count = items.Count;
                style.items = new CrosshairElem[items.Count];
                for (int i = 0; i < count; i++)
                {
                    Hashtable item = items[i] as Hashtable;
                    CrosshairElem elem = new CrosshairElem();
                    elem.sprite = item["name"].ToString();
                    // Pivot and sprite type are stored as integers and cast straight to the NGUI
                    // enums.
                    elem.pivot = (UIWidget.Pivot)(int.Parse(item["pivot"].ToString()));
                    elem.sprType = (UIBasicSprite.Type)(int.Parse(item["type"].ToString()));
                    arlist = item["size"] as System.Collections.ArrayList;
                    elem.width = int.Parse(arlist[0].ToString());
                    elem.height = int.Parse(arlist[1].ToString());
                    arlist = item["euler"] as System.Collections.ArrayList;
                    elem.euler = new Vector3(float.Parse(arlist[0].ToString()), float.Parse(arlist[1].ToString()), float.Parse(arlist[2].ToString()));
                    arlist = item["position"] as System.Collections.ArrayList;
                    elem.position = new Vector3(float.Parse(arlist[0].ToString()), float.Parse(arlist[1].ToString()), float.Parse(arlist[2].ToString()));
                    style.items[i] = elem;
                }
                dic.Add(key, style);
                return style;
            }
            
        }
        return null;
    }

    public static void SetCrosshairStyle(CrossCrosshair crosshair, string style)
    {
        SetCrosshairStyle(crosshair, GetCrosshairStyle(style));
    }

    public static void SetCrosshairStyle(CrossCrosshair crosshair, CrosshairStyle style)
    {
        if (style != null)
        {
            // Loops over the longer of the two lists so that slots with no style entry can be
            // hidden.
            int count = crosshair.items.Length > style.items.Length ? crosshair.items.Length : style.items.Length;
            crosshair.transform.localEulerAngles = style.euler;
            for (int i = 0; i < count; i++)
            {
                if (style.items.Length > i)
                {
                    CrosshairElem elem = style.items[i];
                    // Style entries past the crosshair's slot count are ignored.
                    if (crosshair.items.Length > i)
                    {
                        UISprite it = crosshair.items[i];
                        it.enabled = true;
                        it.spriteName = elem.sprite;
                        it.transform.localPosition = elem.position;
                        it.transform.localEulerAngles = elem.euler;
                        it.width = elem.width;
                        it.height = elem.height;
                        it.pivot = elem.pivot;
                    }
                }
                else
                {
                    if (crosshair.items.Length > i)
                        crosshair.items[i].enabled = false;
                }
            }
        }
    }

}
