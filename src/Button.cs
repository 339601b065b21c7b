/*
 * Drives a clickable widget's look from its interaction state. The OnHover, OnPress and OnClick
 * event messages choose a State, SetState swaps the sprite to the matching name, and SetLabel
 * wraps the label text in that state's color markup. OnInit must run before any sprite is swapped:
 * it finds the child sprite and label, records the starting sprite as the normal one and sizes the
 * BoxCollider to the sprite. Gray is a latched state that only SetSpriteGray sets or clears, and
 * while it holds, SetState changes nothing.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Simple generic button that can swap color or sprites on mouse hover.
/// </summary>
/// 
[ExecuteInEditMode]
[RequireComponent(typeof(BoxCollider))]
public class Button : UIWidgetContainer
{
    /// <summary>
    /// 按钮状态
    /// </summary>
    public enum State
    {
        Normal = 0,
        Hover = 1,
        Pressed = 2,
        Disabled = 3,

        /// <summary>
        /// Gray is entered only through SetSpriteGray and blocks every SetState call until
        /// SetSpriteGray(false) clears it.
        /// </summary>
        Gray = 4,

    }

    [System.NonSerialized]
    protected bool mInitDone = false;
    [System.NonSerialized]
    protected State mState = State.Normal;
    [System.NonSerialized]
    protected UIWidget mWidget;

    
    public string hoverSprite;
    public string pressedSprite;
    public string disabledSprite;
    public bool pixelSnap;
    public Callback<Button> onClickCallback;

    /// <summary>
    /// The sprite.
    /// </summary>
    public UISprite sprite;
    /// <summary>
    /// The label.
    /// </summary>
    public UILabel label;
    [SerializeField]
    protected string mText = string.Empty;
    [NonSerialized]
    protected string mNormalSprite = string.Empty;
    /// <summary>
    /// Run by OnClick, after onClickCallback, and only while the button is enabled.
    /// </summary>
    public List<EventDelegate> onClick = new List<EventDelegate>();

    

    /// <summary>
    /// Default label color.
    /// </summary>
    protected virtual string labelNormalColor
    {
        get { return "[ffffff]{0}[-]"; }
    }

    protected virtual string labelHoverColor
    {
        get { return "[ffffff]{0}[-]"; }
    }

    protected virtual string labelGrayColor
    {
        get { return "[ffffff]{0}[-]"; }
    }

    public virtual bool isEnabled
    {
        // Enabled means the component is enabled and a collider exists and is enabled. A missing
        // collider reads as disabled.
        get
        {
            if (!base.enabled) return false;
            Collider col = base.collider;
            return (col && col.enabled);
        }
        set
        {
            // Setting acts only on a change. With a BoxCollider present, only the collider is
            // toggled and the visual state follows; without one, the component itself is toggled
            // instead.
            if (isEnabled != value)
            {
                BoxCollider bc = base.GetComponent<BoxCollider>();
                if (bc != null)
                {
                    bc.enabled = value;
                    SetState(value ? State.Normal : State.Disabled, false);
                }
                else
                {
                    base.enabled = value;
                }
            }
        }
    }

    
    public string normalSprite
    {
        get
        {
            if (!mInitDone) OnInit();
            return mNormalSprite;
        }
        set
        {
            if (!mInitDone) OnInit();
            // If the sprite currently shows the old normal sprite, the new one is shown right away
            // whatever the state. Otherwise it appears only when the button is in Normal.
            if (sprite != null && !string.IsNullOrEmpty(mNormalSprite) && mNormalSprite == sprite.spriteName)
            {
                mNormalSprite = value;
                SetSprite(value);
                NGUITools.SetDirty(sprite);
            }
            else
            {
                mNormalSprite = value;
                if (mState == State.Normal) SetSprite(value);
            }
        }
    }

    
    public string text
    {
        get
        {
            return mText;
        }
        set
        {
            if (!mInitDone) OnInit();
            // Re-applies the label for the current state so the new text gets that state's color
            // markup.
            mText = value;
            SetLabel(mState);
        }
    }

    public void SetSpriteGray(bool isGray)
    {
        if (isGray)
        {
            // mState is written directly because SetState refuses to leave Gray. The gray look is
            // a black tint, not a sprite swap.
            mState = State.Gray;
        }
        else
        {
            mState = State.Normal;
        }
        if (sprite != null)
        {
            if (isGray)
            {
                sprite.color = Color.black;
            }
            else
            {
                sprite.color = Color.white;
            }
        }
    }

    protected virtual void OnInit()
    {
        mInitDone = true;
        // The public sprite field is overwritten by the cast below on every init. A non-sprite
        // mWidget therefore leaves sprite null and skips the collider sizing.
        if (mWidget == null)
            mWidget = GetComponentInChildren<UISprite>();
        if (label == null)
            label = GetComponentInChildren<UILabel>();
        sprite = mWidget as UISprite;
        if (sprite != null)
        {
            mNormalSprite = sprite.spriteName;
            BoxCollider c = base.GetComponent<BoxCollider>();
            // The collider matches the sprite's pixel size; for example, a 200x60 sprite gives a
            // 200x60x1 box.
            if (c != null)
                c.size = new Vector3(sprite.width, sprite.height, 1f);
        }
    }

    protected virtual void OnReplace()
    {
        // Clearing the flag makes OnInit re-read the child sprite's current name as the normal
        // sprite before Normal is shown.
        mInitDone = false;
        OnInit();
        SetState(State.Normal, false);
    }

    protected void OnEnable()
    {
        // Once initialized and enabled, the starting state follows whether this object is selected
        // (controller) or hovered (mouse). With any other scheme it is Normal; a disabled button
        // shows Disabled.
        if (!mInitDone) OnInit();
        if (isEnabled)
        {
            if (mInitDone)
            {
                if (UICamera.currentScheme == UICamera.ControlScheme.Controller)
                    OnHover(UICamera.selectedObject == gameObject);
                else if (UICamera.currentScheme == UICamera.ControlScheme.Mouse)
                    OnHover(UICamera.hoveredObject == gameObject);
                else
                    SetState(State.Normal, false);
            }
        }
        else SetState(State.Disabled, true);
    }

    protected void SetState(State state, bool immediate)
    {
        // A Gray button ignores all state changes, including hover and press.
        if (mState == State.Gray)
        {
            return;
        }
        if (mState != state)
        {
            mState = state;
        }
        if (sprite != null)
        {
            switch (state)
            {
                case State.Normal:
                    SetSprite(mNormalSprite);
                    break;
                case State.Hover:
                    // Hover falls back to the normal sprite when no hover sprite is set. Pressed
                    // or Disabled with an empty name keeps the current sprite, because SetSprite
                    // ignores empty names.
                    SetSprite(string.IsNullOrEmpty(hoverSprite) ? mNormalSprite : hoverSprite);
                    break;
                case State.Pressed:
                    SetSprite(pressedSprite);
                    break;
                case State.Disabled:
                    SetSprite(disabledSprite);
                    break;
            }
        }
        if (label != null)
            SetLabel(state);
    }

    protected void SetSprite(string sp)
    {
        // Empty names and the name already shown are skipped. A real swap resets the color to
        // white, which also undoes a gray tint.
        if (sprite != null && !string.IsNullOrEmpty(sp) && sprite.spriteName != sp)
        {
            sprite.color = Color.white;
            sprite.spriteName = sp;
            if (pixelSnap) 
                sprite.MakePixelPerfect();
        }
    }

    /// <summary>
    /// Updates the label text for the given state.
    /// </summary>
    /// <param name="state"></param>
    protected void SetLabel(State state)
    {
        if (label != null)
            label.applyGradient = false;
        if (label != null)
        {
            // Normal and Disabled share the normal markup, and Hover and Pressed share the hover
            // markup. The label effect is cleared in every case.
            switch (state)
            {
                case State.Normal:
                case State.Disabled:
                    label.effectStyle = UILabel.Effect.None;
                    label.text= string.Format(labelNormalColor, mText);
                    break;
                case State.Hover:
                case State.Pressed:
                    label.effectStyle = UILabel.Effect.None;
                    label.text = string.Format(labelHoverColor, mText);
                    break;
                case State.Gray:
                    label.effectStyle = UILabel.Effect.None;
                    label.text = string.Format(labelGrayColor, mText);
                    break;
            }
        }
    }

    protected virtual void OnHover(bool isOver)
    {
        if (isEnabled)
        {
            if (!mInitDone) OnInit();
            SetState(isOver ? State.Hover : State.Normal, false);
        }
    }

    protected virtual void OnPress(bool isPressed)
    {
        // Press handling needs a current touch. On release over this object, the button returns to
        // Hover if a controller is in use or the mouse still hovers it; releasing anywhere else
        // gives Normal.
        if (isEnabled && UICamera.currentTouch != null)
        {
            if (!mInitDone) OnInit();
            if (isPressed)
                SetState(State.Pressed, false);
            else if (UICamera.currentTouch.current == gameObject)
            {
                if (UICamera.currentScheme == UICamera.ControlScheme.Controller)
                    SetState(State.Hover, false);
                else if (UICamera.currentScheme == UICamera.ControlScheme.Mouse && UICamera.hoveredObject == gameObject)
                    SetState(State.Hover, false);
                else
                    SetState(State.Normal, false);
            } 
            else SetState(State.Normal, false);
        }
    }

    protected virtual void OnClick()
    {
        if (isEnabled)
        {
            // The typed callback runs before the onClick delegate list.
            if (onClickCallback != null)
                onClickCallback(this);
            EventDelegate.Execute(onClick);
        }
    }
}
