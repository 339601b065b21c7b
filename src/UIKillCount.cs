/*
 * Shows a kill count as a row of sprites: a tens slot first, then at most one five, then ones,
 * with the remaining slots blanked. Init subscribes RefreshKillCount to notification 70 and blanks
 * every icon. Load instantiates the counter prefab under a root and returns its component.
 */
using UnityEngine;

public class UIKillCount : MonoBehaviour
{
    public UISprite[] icons;
    public void Init()
    {
        EventNotify.Add<bool, int>(70, RefreshKillCount);
        for (int i = 0; i < icons.Length; i++)
        {
            icons[i].spriteName = "null";
        }
    }
    void RefreshKillCount(bool isHead, int killCount)
    {
        int count_1, count_5, count_10;
        // Example: 17 kills give count_10 1, count_5 1 and count_1 2. Slot 0 shows 10, slot 1
        // shows 5, slots 2 and 3 show ones and the rest are blanked.
        Factorize(killCount, out count_1, out count_5, out count_10);

        int index = 0;
        // Slot 0 is always spent on the tens value. With fewer than ten kills it is blanked, and
        // the other icons start at slot 1.
        SetIcon(index, count_10 * 10, isHead);
        index++;
        for (int i = 0; i < count_5; i++)
        {
            SetIcon(index, 5, isHead);
            index++;
        }
        for (int i = 0; i < count_1; i++)
        {
            // Only the newest one-kill icon follows isHead. Earlier one-kill icons keep their
            // headshot look by checking whether their current sprite name ends in "bt".
            if (i == count_1 - 1)
                SetIcon(index, 1, isHead);
            else
                SetIcon(index, 1, icons[index].spriteName.EndsWith("bt"));
            index++;
        }
        for (int i = index; i < icons.Length; i++)
        {
            SetIcon(i, 0, isHead);
        }
    }
    void SetIcon(int iconIndex, int valType, bool isHead)
    {
        // Indexes past the array are logged and skipped, so counts that need more slots than there
        // are icons are cut short.
        if (iconIndex < icons.Length)
        {
            string icon = string.Empty;
            if (valType == 1)
            {
                if (isHead)
                    icon = "batt_6_icon_kills_bt";
                else
                    icon = "batt_6_icon_kills_1";
            }
            else if (valType == 5)
            {
                icon = "batt_6_icon_kills_5";
            }
            else if (valType == 10)
            {
                icon = "batt_6_icon_kills_10";
            }
            else if (valType == 20)
            {
                icon = "batt_6_icon_kills_20";
            }
            else if (valType == 30)
            {
                icon = "batt_6_icon_kills_30";
            }
            else if (valType == 40)
            {
                icon = "batt_6_icon_kills_40";
            }
            else if (valType == 50)
            {
                icon = "batt_6_icon_kills_50";
            }
            else if (valType==0)
            {
                icon = "null";
            }
            icons[iconIndex].spriteName = icon;
            // Blank slots skip MakePixelPerfect; every other slot is resized to its sprite.
            if (valType != 0)
            {
                icons[iconIndex].MakePixelPerfect();
            } 
        }
        else
        {
            Debug.LogError("Error In SetIcon, iconIndex->" + iconIndex);
        }

    }
    void Factorize(int killCount, out int count_1, out int count_5, out int count_10)
    {
        count_10 = killCount / 10;
        int value = killCount % 10;

        // value is the remainder after tens. From 5 to 9 it becomes one five plus value - 5 ones,
        // so 8 gives one five and three ones. Below 5 every unit is a one.
        if (value >= 5)
        {
            count_5 = 1;
            count_1 = value - 5;
        }
        else
        {
            count_5 = 0;
            count_1 = value;
        }
    }
    public static UIKillCount Load(GameObject gobjRoot)
    {
        // The instance is parented under gobjRoot and Reset is called on its transform. Init still
        // has to be called to subscribe and clear the icons.
        GameObject gobj = Resources.Load("Hud/UIFightComponent/UIFightKillCounter", typeof(GameObject)) as GameObject;
        gobj = Instantiate(gobj) as GameObject;
        gobj.transform.parent = gobjRoot.transform;
        gobj.transform.Reset();
        return gobj.GetComponent<UIKillCount>();
    }

}
