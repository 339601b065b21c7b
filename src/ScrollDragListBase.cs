/*
 * Base for lists that load more entries when a drag ends past the scroll view's limit. On
 * left-button release, if the panel's restraint offset on y is -5 or less and NewData returns
 * true, it calls SetIndex, SetOldDataCount, SetShowData and RefreshScroll in that order.
 */
using UnityEngine;

public class ScrollDragListBase : MonoBehaviour
{    
    protected int _curIndex=0;
    protected int _listCount=10;
    public UIScrollView ScrollView;
    protected int _oldItemCount=0;
    public virtual void Update()
    {
        if (Input.GetMouseButtonUp(0)&&ScrollView!=null)
        {
            if (ScrollView.GetRestraintPanel(false, true).y <= -5f)
            {
                if (NewData())
                {
                    SetIndex();
                    SetOldDataCount();
                    SetShowData();
                    RefreshScroll();
                }
            }
        }
    }

    protected virtual void SetOldDataCount()
    {

    }

    protected virtual void SetIndex()
    {
        // The default advances _curIndex by one per successful load.
        _curIndex++;
    }
    protected virtual void SetShowData()
    {
    }

    protected virtual bool NewData()
    {
        return false;
    }

    protected virtual void RefreshScroll()
    {

    }
}
