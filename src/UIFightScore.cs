/*
 * Shows kill-score progress as animated sprites: each full hundred of the reported kill total
 * slides a "100kill" sprite from below the centre into a row at the top left, and each full
 * thousand plays a "1000kill" sprite that flies back toward the centre. Init must run first,
 * because it builds the sprite pool and subscribes PlusKillScore and ToMonster to UI events, and
 * both return early until isinit is set. OnUpdate advances every running animation each frame
 * using the from, to and time stored in each Elem.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIFightScore : IUIFightComponent, Interface.IUpdate
{
    /// <summary>
    /// Animation state for one sprite. time is the Lerp factor, and Vector3.Lerp clamps it, so the
    /// sprite stops at to once time reaches 1.
    /// </summary>
    [System.Serializable]
    public class Elem
    {
        private UISprite mspr;
        public UISprite spr
        {
            set { mspr = value; }
            get { return mspr; }
        }
        public Vector3 from;
        public Vector3 to;
        public float time;
    }

    public int instanceid;
    public GameObject root;
    public bool isinit;
    public GameObject score;

    string path = "Hud/UIFightComponent/UIFightScore";
    Object prefab;
    /// <summary>
    /// lst is the pool built from ScoreGroup's children. killlst holds the pool entries currently
    /// shown, in row order, and its Count picks both the next pool entry and the next row slot.
    /// </summary>
    List<Elem> lst = new List<Elem>();
    List<Elem> killlst = new List<Elem>();

    float localOffsetX = -280;
    float localOffsetY = 200;

    Elem kkill;
    bool showKill;
    float time;
    int kkillNum;
    float killtotal;

    /// <summary>
    /// Speed factor for the hundred sprites: their time grows by 5 per second, so each one arrives
    /// in about 0.2 seconds.
    /// </summary>
    int animSpeed = 5;

    public UIFightScore(GameObject win)
    {
        instanceid = UUID.RandomID();

        root = win;
    }

    /// <summary>
    /// val is treated as the running total, not an increment. Example: 1250 gives kkillNum 1 and
    /// killtotal 250, so cnt is 2; with no hundred sprites shown, two are shown and one thousand
    /// sprite plays.
    /// </summary>
    public void PlusKillScore(float val)
    {
        if (!isinit)
        {
            return;
        }
        killtotal = val;
        kkillNum = (int)(killtotal * 0.001f); 
        killtotal = (int)killtotal % 1000;
        // An exact multiple of 1000 clears the hundred row but keeps kkillNum, because
        // ToMonster(false) does not reset the counters.
        if (killtotal == 0)
        {
            ToMonster(false);
            killlst.Clear();
        }
        else
        {
            int cnt = (int)(killtotal / 100);
            // When the number shown already equals or exceeds cnt, the row is emptied, so the loop
            // below redraws all cnt sprites from the start. For example, 300 with three shown
            // hides all three and replays three.
            if (cnt - killlst.Count <= 0)
            {
                HideKillLst();
            }
            if (killlst.Count <= cnt)
            {
                cnt -= killlst.Count;
                for (int i = 0; i < cnt; i++)
                {
                    // killlst.Count grows with each ShowOneKill, so successive iterations take
                    // successive pool entries.
                    ShowOneKill(lst[killlst.Count]);
                }
            }
        }

        //judge if $kill num enough
        if (kkillNum > 0)
        {
            ShowOneKKill(kkill);
        }
    }

    public void ToMonster()
    {
        ToMonster(true);
    }

    /// <summary>
    /// With clean false the counters survive, so PlusKillScore can still play the thousand
    /// animation after clearing.
    /// </summary>
    void ToMonster(bool clean)
    {
        if (!isinit)
        {
            return;
        }

        HideKillLst();
        if (clean)
        {
            killtotal = 0;
            kkillNum = 0;
        }

        showKill = false;
        HideOneKill(kkill);
    }

    void HideKillLst()
    {
        int i = 0;
        while (i < killlst.Count)
        {
            Elem elem = killlst[i];
            // This always removes index 0 while i stays 0, so the loop runs until the list is
            // empty, hiding each sprite in order.
            killlst.RemoveAt(0);
            HideOneKill(elem);
        }
    }

    void HideOneKill(Elem elem)
    {
        if (elem.spr != null)
        {
            elem.spr.enabled = false;
            // Besides being disabled, the sprite is parked far off-screen, so an old position
            // never shows when it is re-enabled.
            elem.spr.transform.localPosition = Vector3.one * 10000;
        }
    }

    void ShowOneKill(Elem elem)
    {
        elem.spr.atlas = UITools.UpdateAtlas("mult");
        elem.spr.enabled = true;
        if (elem.spr.spriteName != "100kill")
        {
            elem.spr.spriteName = "100kill";
            elem.spr.MakePixelPerfect();
        }

        elem.time = 0;
        elem.from = new Vector3(0, -200, 0);
        // The row slot comes from the index and the width plus a 5 unit gap. With width 40, the
        // third sprite (index 2) lands at x = -280 + 2*45 = -190, y 200.
        elem.to = new Vector3(localOffsetX + killlst.Count * (elem.spr.width + 5), localOffsetY, -1);

        elem.spr.transform.localPosition = elem.from;
        killlst.Add(elem);
    }

    void ShowOneKKill(Elem elem)
    {
        elem.spr.atlas = UITools.UpdateAtlas("mult");
        elem.spr.enabled = true;
        if (elem.spr.spriteName != "1000kill")
        {
            elem.spr.spriteName = "1000kill";
            elem.spr.MakePixelPerfect();
        }
        // Resets the display clock that OnUpdate compares with timemax for this play.
        this.time = 0;
        elem.time = 0;
        elem.from = new Vector3(localOffsetX + elem.spr.width, localOffsetY - 50, 0);
        elem.to = new Vector3(0, -200, -1);

        elem.spr.transform.localPosition = elem.from;
        showKill = true;
    }



    public void Init()
    {
        prefab = Resources.Load(path, typeof(GameObject));
        score = Object.Instantiate(prefab) as GameObject;
        // Parents the instance under the first child of root before resetting its transform.
        score.transform.parent = root.transform.GetChild(0);
        ExpandTools.Reset(score.transform);

        Transform group = score.transform.FindChild("ScoreGroup");
        // Each child of ScoreGroup becomes one pool entry, parked off-screen until shown.
        foreach (Transform go in group)
        {
            Elem elem = new Elem();
            elem.spr = go.GetComponent<UISprite>();
            go.localPosition = Vector3.one * 10000;
            lst.Add(elem);
        }

        kkill = new Elem();
        kkill.spr = score.transform.FindChild("1KKill").GetComponent<UISprite>();
        kkill.spr.transform.localPosition = Vector3.one * 10000;
        kkill.spr.atlas = UITools.UpdateAtlas("mult");

        EventNotify.Add<float>(EventID.EventUIGainKillScore, PlusKillScore);
        EventNotify.Add(EventID.EventUIGainToMonster, ToMonster);
        // Set only after the pool and kkill exist, which is what the early returns in
        // PlusKillScore and ToMonster rely on.
        isinit = true;
    }

    public void Close()
    {
        EventNotify.Release<float>(EventID.EventUIGainKillScore, PlusKillScore);
        EventNotify.Release(EventID.EventUIGainToMonster, ToMonster);
        root = null;
        prefab = null;
        score = null;
    }


    public void OnUpdate()
    {
        Vector3 tmp = Vector3.zero;
        for (int i = 0; i < killlst.Count; i++)
        {
            // Each hundred sprite keeps its own time, so sprites added later finish later.
            killlst[i].time += Time.deltaTime * animSpeed;
            killlst[i].spr.transform.localPosition = Vector3.Lerp(killlst[i].from, killlst[i].to, killlst[i].time);
        }

        if (showKill)
        {
            time += Time.deltaTime;
            kkill.time += Time.deltaTime * 3.5f;
            float timemax = 1.5f;
            // With more than one thousand pending, timemax 0 ends each play on its first frame,
            // and only the last plays for 1.5 seconds. Example: kkillNum 3 gives two single-frame
            // plays, then a full one.
            if (kkillNum > 1)
            {
                timemax = 0f;
            }
            if (time > timemax)
            {
                showKill = false;
                HideOneKill(kkill);

                // Decrements after hiding and restarts the animation while any plays remain.
                kkillNum--;
                if (kkillNum > 0)
                {
                    ShowOneKKill(kkill);
                }
            }
            else
            {
                kkill.spr.transform.localPosition = Vector3.Lerp(kkill.from, kkill.to, kkill.time);
            }
        }
    }

    public void OnGUI()
    {
        // Debug button that passes a total of 100, so repeated clicks replay the same single
        // hundred sprite rather than adding more.
        if (GUILayout.Button("Plus", new GUILayoutOption[0]))
        {
            PlusKillScore(100);
        }
    }
}
