using Combat.Data;
using Combat.Data.Event;
using CSUI;
using KXSGCodec;
using UnityEngine;

/// <summary>
/// Shown with no members.
/// </summary>
public class MpeAIView : MonoBehaviour
{
}
