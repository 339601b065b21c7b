/*
 * String extension helpers that build asset-bundle, material and UI names for weapons and roles
 * from fixed patterns. One more helper strips Unity's clone suffix from an object's name.
 */
using UnityEngine;

public static class URL
{
    public static void ClearCloneTag(this Object self)
    {
        // Removes the last seven characters, the length of Unity's "(Clone)" suffix; a name
        // shorter than seven characters throws.
        self.name = self.name.Substring(0, self.name.Length - 7);
    }


    public static string _wpon(this string wponname, Character data, bool isMine)
    {
        // For the local player, data.modef is used as the format string with wponname as {0}.
        // Everyone else gets wponname plus "_t", e.g. "ak" gives "ak_t".
        if (isMine)
        {
            return string.Format(data.modef, wponname);
        }
        return string.Format("{0}_t", wponname);
    }
    /// <summary>
    /// 投掷类武器的爆炸产生的道具的bundle名字
    /// </summary>
    /// <param name="wponname"></param>
    /// <param name="icon">爆炸类型</param>
    /// <returns></returns>
    public static string _wponExplosives(this string wponname, int icon)
    {
        return string.Format("wpon_{0}_t_{1}", wponname, icon);
    }

    public static string _wponMaterial(this string self, int icon)
    {
        return string.Format("wpon_{0}_{1}", self, icon);
    }


    public static string _roleMaterial(this Character data, bool ismine, int team)
    {
        if (!ismine)
        {
            return data.modet;
        }
        // For the local player, every "_t_" in modet becomes "_f_"; the team argument is not used.
        return data.modet.Replace("_t_", "_f_");
    }


    public static string _uiWpon(this string self, int icon = 0)
    {
        // Example: "explosives" with icon 2 gives "ui_explosives_2", while "ak" gives "ui_ak"
        // whatever icon is passed.
        if (self.Equals("explosives"))
        {//投掷武器有不同的图标，但都用一个bundle
            return string.Format("ui_{0}_{1}", self, icon);
        }
        return string.Format("ui_{0}", self);

    }

    public static string _uiWponForUI(this string self, int icon = 0)
    {
        if (self.Equals("explosives"))
        {//投掷武器有不同的图标，但都用一个bundle
            return string.Format("{0}_{1}", self, icon);
        }
        return string.Format("{0}", self);
    }

}
