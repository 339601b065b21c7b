/*
 * A list row component that forwards clicks and presses to its populator and tracks whether its
 * background sprite is visible in the panel. Visibility is rechecked only while the scroll panel
 * is moving vertically. When it changes, the collider follows it, so hidden rows take no input,
 * and a row that has just become invisible starts the populator's ItemIsInvisible coroutine with
 * its itemNumber. Press state swaps the sprite tint, and subclasses override SetItemData to fill
 * the row.
 */
using UnityEngine;
using System;

public class InfiniteItemBehavior : MonoBehaviour {

	#region ItemData
    // Keep these data public in Child class, could be very messy
    public UISprite backgroundSprite ;
    [HideInInspector]
    public UIPanel panel;
    [HideInInspector]
    public InfiniteListPopulator listPopulator;
    [HideInInspector]
    public int itemNumber;
	[HideInInspector]
	public int itemDataIndex;
    [HideInInspector]
    private BoxCollider thisCollider = null;

    //Color when the sprite is at pressed/depressed state;
    public Color spriteColor = default(Color);
    public Color spritePressedColor = default(Color);
    private bool isVisible = true;
    #endregion

    void Start()
	{
		thisCollider = GetComponent<BoxCollider>();
		this.transform.localScale = new Vector3(1,1,1);

	}

	protected virtual void Update()
	{
        // A list with no vertical momentum keeps whatever visibility state it last recorded.
        if(Mathf.Abs(listPopulator.draggablePanel.currentMomentum.y) > 0)
        {
            CheckVisibilty();
        }
		
	}

    public Boolean verifyVisibility()
    {
        return panel.IsVisible(backgroundSprite);
    }

    private void OnClick()
    {
        listPopulator.itemClicked(itemDataIndex);
    }

    private void OnDrag(Vector2 delta)
    {
        backgroundSprite.color = spriteColor;
    }

    private void OnPress(bool isDown)
    {
        listPopulator.itemIsPressed(itemDataIndex, isDown);
        // Dragging restores the normal colour through OnDrag, so a press that becomes a drag does
        // not stay tinted.
        backgroundSprite.color = isDown ? spritePressedColor : spriteColor;
    }

    private void CheckVisibilty() 
    {
        Boolean visibility = panel.IsVisible(backgroundSprite);
        // Acts only on a transition, so the populator is notified once per disappearance rather
        // than every frame.
        if (visibility != isVisible)
        {
            isVisible = visibility;
            thisCollider.enabled = isVisible;
            if (!isVisible)
            {
                StartCoroutine(listPopulator.ItemIsInvisible(itemNumber));
            }
        }

    }

	public virtual void SetItemData(object itemData)
    {
		
		///Override this method with update data implementation on local implementations
    }

    public virtual void ResetItemWidth(int width)
    {
		// Rows without a UIWidget keep their width unchanged.
		UIWidget uiWidget = this.GetComponent<UIWidget>();
		if (uiWidget != null){
			uiWidget.width = width;
		}
    }

}
