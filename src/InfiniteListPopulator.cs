using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Owner of a recycled list's rows (InfiniteItemBehavior): passes their clicks and presses on to
/// its listeners and keeps which rows have scrolled out of view.
/// </summary>
public class InfiniteListPopulator : MonoBehaviour
{
    public delegate void InfiniteItemIsClicked(int itemDataIndex);
    public delegate void InfiniteItemIsPressed(int itemDataIndex, bool isDown);

    public event InfiniteItemIsClicked InfiniteItemIsClickedEvent;
    public event InfiniteItemIsPressed InfiniteItemIsPressedEvent;

    public UIScrollView draggablePanel;

    private List<int> invisibleItems = new List<int>();

    public List<int> InvisibleItems
    {
        get { return invisibleItems; }
    }

    public void itemClicked(int itemDataIndex)
    {
        if (InfiniteItemIsClickedEvent != null)
        {
            InfiniteItemIsClickedEvent(itemDataIndex);
        }
    }

    public void itemIsPressed(int itemDataIndex, bool isDown)
    {
        if (InfiniteItemIsPressedEvent != null)
        {
            InfiniteItemIsPressedEvent(itemDataIndex, isDown);
        }
    }

    /// <summary>
    /// Waits a frame, so the scroll that hid the row is finished, then records the row as out of
    /// view.
    /// </summary>
    public IEnumerator ItemIsInvisible(int itemNumber)
    {
        yield return null;
        if (!invisibleItems.Contains(itemNumber))
        {
            invisibleItems.Add(itemNumber);
        }
    }
}
