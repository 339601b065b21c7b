/*
 * Declares an empty MonoBehaviour with no fields or methods of its own.
 */
using Combat.Data;
using CSUI;
using UnityEngine;

public class MpeAIView : MonoBehaviour
{
}
