using UnityEngine;

/// <summary>
/// Guide-specific controller type with nothing added to BasicController.
/// </summary>
public class GuideBasicController : Combat.Controller.BasicController
{
}
