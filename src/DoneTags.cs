using UnityEngine;

// This class simply contains string constants that can be used when Tags are needed for comparison.
// This class derives from MonoBehaviour so that it can demonstrate how it works in the inspector.

public class DoneTags : MonoBehaviour
{
    /// <summary>
    /// Each value must match a tag defined in the project. A tag that doesn't match never compares
    /// equal.
    /// </summary>
    public const string player = "Player";						// Constant for the player tag.
    public const string alarm = "AlarmLight";					// Constant for alarm tag.
    public const string siren = "Siren";						// Constant for siren tag.
    public const string gameController = "GameController";		// Constant for game controller tag.
    public const string mainLight = "MainLight";				// Constant for main light tag.
    public const string fader = "Fader";						// Constant for fader tag.
    public const string enemy = "Enemy";						// Cosntant for enemy tag.
}
