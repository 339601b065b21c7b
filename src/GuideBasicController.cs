/*
 * Abstract subclass of BasicController that adds no members of its own.
 */
using UnityEngine;

public abstract class GuideBasicController : Combat.Controller.BasicController
{
}
