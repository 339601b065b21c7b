/*
 * Drives rows of stat progress bars for an equipment info panel: objList rows show the current
 * item and vobjList rows show a second item being compared. changeItemShow caches each row's value
 * and texts in barValueList, sets the bar fill, moves its flag marker and writes the row labels.
 * changeItemShowOrange does the same for the comparison rows and chooses foreground sprites and
 * depths by comparing against the cached current value, so it must follow changeItemShow for the
 * same index. SetBarTozero and SetBaractive act on the current and comparison rows at one index
 * together, since both lists use the same row numbers.
 */
using System.Collections.Generic;
using UnityEngine;
public class WeaponItemAtt : BaseWin
{
    /// <summary>
    /// Current-item rows looked up by index; changeItemShow reads a ProgressBarManager and the
    /// children "LabelValue" and "Label" from each.
    /// </summary>
    public List<GameObject> objList;
    /// <summary>
    /// Cached bar value and texts per row index, created on the first changeItemShow call that
    /// passes a bar value other than -1.
    /// </summary>
    public Dictionary<int, custbarClass> barValueList;
    /// <summary>
    /// Comparison rows and their cache below, filled by changeItemShowOrange in the same way.
    /// </summary>
    public List<GameObject> vobjList;
    public Dictionary<int, barClass> vbarValueList;
	public UILabel[] showWeaponsLab;
    /// <summary>
    /// Hides every label whose index is below barTitle and shows the rest; with four labels and
    /// barTitle 2, labels 0 and 1 are hidden and 2 and 3 shown, and a barTitle of 0 or less shows
    /// them all.
    /// </summary>
    public void changeItemTitle(int barTitle)
    {
        for (int i = 0; i < showWeaponsLab.Length; i++)
        {
            if (i < barTitle)
            {
                showWeaponsLab[i].gameObject.SetActive(false);
            }
            else
            {
                showWeaponsLab[i].gameObject.SetActive(true);
            }
        }
    }
    /// <summary>
    /// A barValue of -1, the default, leaves the cache untouched, so the row is redrawn from
    /// whatever was stored for vIndex earlier.
    /// </summary>
    public void changeItemShow(int vIndex, int barValue = -1, string labelValue = "",string titleLab = "")
    {

        custbarClass cc = new custbarClass();
        cc.barValue = barValue;
        cc.labelValue = labelValue;
        cc.labTile = titleLab;
        
        if (barValue != -1)
        {
            if (barValueList == null)
            {
                barValueList = new Dictionary<int, custbarClass>();
            }
            if (barValueList.ContainsKey(vIndex))
            {
                barValueList[vIndex] = cc;
            }
            else
            {
                barValueList.Add(vIndex, cc);
            }
        }
        // With no rows there is nothing to draw, but the value has already been cached above.
        if (objList == null || objList.Count <= 0)
        {
            return;
        }
        ProgressBarManager progressBarManager = objList[vIndex].transform.GetComponent<ProgressBarManager>();
        if(null != progressBarManager)
        {
            // The bar is only updated while the cache holds more entries than vIndex.
            if (null != barValueList && barValueList.Count > vIndex)
            {
                progressBarManager.curProgress = barValueList[vIndex].barValue;
                if (null != progressBarManager.Foreground && null != progressBarManager.Flag)
                {
                    progressBarManager.Foreground.spriteName = "comm_1_progressbar_cksc_s";
                    progressBarManager.Foreground.depth = 3;
                    // The flag sits at the fill fraction of the foreground width, treating
                    // curProgress as a percentage: 50 on a 200-wide foreground puts it at x = 100.
                    float position = (progressBarManager.curProgress / 100.0f) * progressBarManager.Foreground.width;
                    progressBarManager.Flag.transform.localPosition = new Vector3(position, progressBarManager.Flag.transform.localPosition.y, progressBarManager.Flag.transform.localPosition.z);
                    progressBarManager.Flag.spriteName = "comm_1_progressbar_cksc_s";
                }
            }
        }
        if (barValueList == null)
        {
            return;
        }
        // Row text comes from the cached entry rather than the arguments, so the values stored for
        // vIndex are what is shown.
        updateLabelShow(objList[vIndex].transform, "LabelValue", barValueList[vIndex].labelValue);
        updateLabelShow(objList[vIndex].transform, "Label", barValueList[vIndex].labTile);
        GameObject ValueLab = objList[vIndex].transform.FindChild("LabelValue").gameObject;
        if (null != ValueLab)
        {
            // Fixed x offset for the value label in the single-item layout; changeItemShowOrange
            // moves the same label to 95.
            ValueLab.transform.localPosition = new Vector3(153,ValueLab.transform.localPosition.y,ValueLab.transform.localPosition.z);
        }

    }

    /// <summary>
    /// Comparison counterpart of changeItemShow: caches into vbarValueList and styles both the
    /// comparison bar and the current bar at the same index.
    /// </summary>
    public void changeItemShowOrange(int vIndex, int barValue = -1, string labelValue = "")
    {
        barClass cc = new barClass();
        cc.barValue = barValue;
        cc.labelValue = labelValue;
        if (barValue != -1)
        {
            if (vbarValueList == null)
            {
                vbarValueList = new Dictionary<int, barClass>();
            }
            if (vbarValueList.ContainsKey(vIndex))
            {
                vbarValueList[vIndex] = cc;
            }
            else
            {
                vbarValueList.Add(vIndex, cc);
            }
        }
        if (vobjList == null || vobjList.Count <= 0)
        {
            return;
        }

        ProgressBarManager progressBarManager = null;
        ProgressBarManager httprogressBarManager = null;

        if (vobjList != null)
            progressBarManager = vobjList[vIndex].transform.GetComponent<ProgressBarManager>();
        if (objList != null)
            httprogressBarManager = objList[vIndex].transform.GetComponent<ProgressBarManager>();

        if (null != progressBarManager)
        {
            if (null != vbarValueList && vbarValueList.Count > vIndex)
            {
                progressBarManager.curProgress = vbarValueList[vIndex].barValue;
                if (null != httprogressBarManager.Foreground && null != progressBarManager.Foreground)
                {
                    // Compares against the current item's cached value, so changeItemShow must
                    // have stored vIndex first. If the comparison value is higher, its bar gets
                    // the attrinfo_green sprite at depth 3 and the current bar the standard sprite
                    // at depth 4, drawing the current bar on top; otherwise the comparison bar is
                    // on top and the current bar uses the attrinfo_red sprite.
                    if (vbarValueList[vIndex].barValue > barValueList[vIndex].barValue)
                    {
                        progressBarManager.Foreground.spriteName = "comm_1_progressbar_attrinfo_green";
                        httprogressBarManager.Foreground.spriteName = "comm_1_progressbar_cksc_s";
                        progressBarManager.Foreground.depth = 3;
                        httprogressBarManager.Foreground.depth = 4;
                        // Only the current bar's flag is moved, using the same percentage formula
                        // as changeItemShow.
                        float position = (httprogressBarManager.curProgress / 100.0f) * httprogressBarManager.Foreground.width;
                        httprogressBarManager.Flag.transform.localPosition = new Vector3(position, httprogressBarManager.Flag.transform.localPosition.y, httprogressBarManager.Flag.transform.localPosition.z);
                        httprogressBarManager.Flag.spriteName = "comm_1_progressbar_cksc_s";
                    }
                    else
                    {
                        progressBarManager.Foreground.spriteName = "comm_1_progressbar_cksc_s";
                        httprogressBarManager.Foreground.spriteName = "comm_1_progressbar_attrinfo_red";
                        progressBarManager.Foreground.depth = 4;
                        httprogressBarManager.Foreground.depth = 3;
                        float position = (httprogressBarManager.curProgress / 100.0f) * httprogressBarManager.Foreground.width;
                        httprogressBarManager.Flag.transform.localPosition = new Vector3(position, httprogressBarManager.Flag.transform.localPosition.y, httprogressBarManager.Flag.transform.localPosition.z);
                        httprogressBarManager.Flag.spriteName = "comm_1_progressbar_cksc_s";
                    }
                }
            }
        }
        if (vbarValueList == null)
        {
            return;
        }
        if (vobjList != null)
            updateLabelShow(vobjList[vIndex].transform, "LabelValue", vbarValueList[vIndex].labelValue);

        // Shifts the current-item row's value label to x = 95 to leave room for the comparison.
        GameObject ValueLab = objList[vIndex].transform.FindChild("LabelValue").gameObject;
        if (null != ValueLab)
        {
            ValueLab.transform.localPosition = new Vector3(95, ValueLab.transform.localPosition.y, ValueLab.transform.localPosition.z);
        }

    }

    /// <summary>
    /// Calls setBarValue on the ProgressBarManager of both the comparison row and the current row
    /// at index i.
    /// </summary>
    public void SetBarTozero(int i)
    {
        ProgressBarManager vprogressBarManager = null ;
        if (vobjList != null)
            vprogressBarManager = vobjList[i].transform.GetComponent<ProgressBarManager>();
        vprogressBarManager.setBarValue();

        ProgressBarManager progressBarManager = objList[i].transform.GetComponent<ProgressBarManager>();
        progressBarManager.setBarValue();
    }

    /// <summary>
    /// Shows or hides the current row and, when comparison rows exist, the comparison row at the
    /// same index.
    /// </summary>
    public void SetBaractive(int Index,bool isShow)
    {

        objList[Index].gameObject.SetActive(isShow);

        if (vobjList != null)
            vobjList[Index].gameObject.SetActive(isShow);
    }
}
/// <summary>
/// Cached state of one current-item row: the bar value plus the value text and title text written
/// to its labels.
/// </summary>
public class custbarClass
{
    public int barValue;
    public string labelValue = string.Empty;
    public string labTile = string.Empty;
    public custbarClass()
    { }
}
