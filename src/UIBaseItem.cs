/*
 * A Hud item that keeps its own Uibase instance for subclasses.
 */
using UnityEngine;
using CSUI;

public class UIBaseItem : HudItem
{
    protected Uibase uibase = new Uibase();
}
