/*
 * A clickable NGUI widget that runs every delegate in onClick when clicked and, through CurState,
 * tints its sprite with mColor when the state is true or with pressed when it is false.
 */
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(BoxCollider))]
public class CSButton : UIWidgetContainer {
    [SerializeField] private UISprite mSprite;
    [SerializeField] private bool mCurState;
    [SerializeField] private Color mColor = Color.white;
    public Color pressed = Color.black;
    public List<EventDelegate> onClick = new List<EventDelegate>();
    public string spriteName {
        set { mSprite.spriteName = value; }
        get { return mSprite.spriteName; }
    }
    /// <summary>
    /// Setting the state without a sprite still stores the value; the tint is only applied when
    /// mSprite is assigned.
    /// </summary>
    public bool CurState {
        set {
            mCurState = value;
            if (mSprite != null) {
                mSprite.color = mCurState ? mColor : pressed;
            }
        }
        get { return mCurState; }
    }

    void Start() {}

    protected void OnEnable() {}

    void OnClick() {
        EventDelegate.Execute(onClick);
    }
}
