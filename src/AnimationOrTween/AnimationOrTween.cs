namespace AnimationOrTween
{
    /// <summary>
    /// Direction to play the animation in.
    /// </summary>

    public enum Direction
    {
        /// <summary>
        /// The sign gives the direction: -1 is reverse, 1 is forward and 0 is toggle.
        /// </summary>
        Reverse = -1,
        Toggle = 0,
        Forward = 1,
    }

    /// <summary>
    /// What to do with the collider after the animation completes.
    /// </summary>

    public enum DisableCondition
    {
        /// <summary>
        /// These use the same signs as Direction, so -1 pairs with Reverse and 1 with Forward.
        /// </summary>
        DisableAfterReverse = -1,
        DoNotDisable = 0,
        DisableAfterForward = 1,
    }
    
    /// <summary>
    /// What to do with the collider when the animation completes.
    /// </summary>

    public enum EnableCondition
    {
        DoNothing = 0,
        EnableThenPlay = 1,
        IgnoreDisabledState = 2,
    }

    /// <summary>
    /// Animation trigger condition --  when to activate it. It's a combination of mouse events and collider state.
    /// </summary>

    public enum Trigger
    {
        /// <summary>
        /// There are no explicit values, so the numbers depend on this order.
        /// </summary>
        OnClick,
        OnHover,
        OnPress,
        OnHoverTrue,
        OnHoverFalse,
        OnPressTrue,
        OnPressFalse,
        OnActivate,
        OnActivateTrue,
        OnActivateFalse,
        OnDoubleClick,
        OnSelect,
        OnSelectTrue,
        OnSelectFalse,
    }
}
