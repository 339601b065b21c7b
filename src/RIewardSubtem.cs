/*
 * Reward entry holding a name label and a parent transform. FetchParameter fills either field,
 * when unassigned, from the child named Label_name or gunparent.
 */
using UnityEngine;
 
[ExecuteInEditMode]
public class RIewardSubtem : HudItem
{
    public UILabel name;
    public Transform gunparent;

    public void SetData(object[] param)
    {
        // param needs at least four entries, each converted with ToString, so a null entry throws.
        var _quality = param[0].ToString();
        var _name = param[1].ToString();
        var _num = param[2].ToString();
        var _tag = param[3].ToString();
    }
    private void FetchQuality(string quality)
    {
       
    }
    private void FetchParameter()
    {
        if (name == null)
        {
            name = transform.FindChild("Label_name").GetComponent<UILabel>();
        }
        if (gunparent == null)
        {
            gunparent = transform.FindChild("gunparent");
        }
    }
}
