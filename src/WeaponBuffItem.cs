/*
 * Builds one rich-text line for a timed buff: a colored label picked by the item's trigger id, the
 * bonus percent taken from triggerParam[1], and the time converted to int seconds and formatted by
 * GTool.
 */
using System.Text;
using UnityEngine;


public class WeaponBuffItem : MonoBehaviour
{
    public UILabel timeLab;

    public void Init(float time, Item it)
    {
        if (timeLab != null)
        {
            StringBuilder sb = new StringBuilder();
            if (it.triggerid == 31)
            {
                sb.Append(string.Format("{0}{1}{2}", "[00aeff]", LanguageManager.GetText("WINESINCOME_EXP"), "[-]"));
            }
            else if (it.triggerid == 32)
            {
                sb.Append(string.Format("{0}{1}{2}", "[00aeff]", LanguageManager.GetText("WINESINCOME_GOLD"), "[-]"));
            }
            // This is appended for every trigger id, so ids other than 31 and 32 get only the
            // percent and the time.
            sb.Append(string.Format("{0}%[-]", "[ffc600]+" + it.triggerParam[1]));
            sb.Append(string.Format("  {0}", GTool.FormatTimeDes((int)time)));
            timeLab.text = sb.ToString();
        }
    }
}
